using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Elementy;
using DataBaseMenagers;

namespace Elementy
{
    [Serializable]
    public class SkrzyniaOtwieranaCue
    {
        // Typ Lootu
        public ELootTYpe TypLotu;
        // Stan otwarta
        public Sprite Otwarta;
        // Stan zamkniety
        public Sprite Zamknieta;
        // Waga określajaca szanse na wylosowanie elementu 
        public int Waga;

       

        public SkrzyniaOtwieranaCue() { }

    } // public class SkrzyniaOtwieranaCue


    public class SkrzyniaOtwieranaLosowa : MonoBehaviour
    {
        // Lista elementow 
        public List<SkrzyniaOtwieranaCue> Elementy;

        // Klip dzwieku otwarcia
        public AudioClip DzwiekOtwarcia;

        // Klip dzwieku wyrzucania itemow
        public AudioClip DzwiekWypadaniaItemow;

        // Efektprzy wy´sietleniu itemu
        public GameObject WybuchItemu;

        // Particle otwarcia
        public GameObject ParticlaOtwarta;

        // Render obiektu
        public SpriteRenderer Render;

        // Pozycja spawnu itemow
        public Transform SpawnPosition;

        // Czy jest otwarta
        private bool JestOtwarta = false;

        // index itemow do spawnowania 
        private int index = 0;

        // Czy trwa spawnowawnie itemow
        private bool SpawnujeItemy;

        private float BierzacyCzas = 1f;

        // tablica itemow
        private Itemy.ItemsGeneratorType[] Itemy;

        // Info elementu losowanego
        private SkrzyniaOtwieranaCue ElementyInfo;


        void Start()
        {





            // losujemy element do wyswietlenia

            var index = ElementZWag();

            ElementyInfo = Elementy[index];


            // Ustawiamy Zamkninety obrazek
            Render.sprite = ElementyInfo.Zamknieta;


            // Losujemy itemy
            Itemy = LootMenager.Instance.GetLoots(ElementyInfo.TypLotu);





        } // void Start () 



        // Losuje element w oparciu o system wag
        int ElementZWag()
        {
            int Tw = 0;
            // wyliczamy twl

            for (int ElementCunter = 0; ElementCunter < Elementy.Count; ElementCunter++)
            {
                Tw = Tw + Elementy[ElementCunter].Waga;
            }

            // wyliczamy losowa wartosc z zakresu 0 - Tw
            int xx = 0;
            xx = UnityEngine.Random.Range(0, Tw);

            int LostowyIndex = 0;

            Tw = 0;

            for (int ElementCunter = 0; ElementCunter < Elementy.Count; ElementCunter++)
            {
                // inkrementujemy wage

                Tw = Tw + Elementy[ElementCunter].Waga;

                if (Tw > xx)
                {
                    LostowyIndex = ElementCunter;
                    break;
                } 
            }


            return LostowyIndex;


        }



        // SPAWNOWANIE ITEMOW
        public void SpawnujItemy()
        {
            if (index >= Itemy.Length)
            {
                return;
            }

            if (Itemy != null)
            {
                if (Itemy.Length > 0)
                {
             


                        //  Spawnujemy item
                        var ItemInfo = Itemy[index];
                        var SpawnPozycja = SpawnPosition.position;

                        var ek = ItemInfo.SpawnujItem(SpawnPozycja, false, 1f, true);

                        // jezeli item na sprzedaz to wyspawnuj przy nim efekt
                        if (ek)
                        {

                            GameSounds.PlaySound(DzwiekWypadaniaItemow, SpawnPozycja, false);

                            if (WybuchItemu != null)
                            {
                                ObjectPoolManager.CreatePooled(WybuchItemu, SpawnPozycja, Quaternion.identity, EPoolOptions.DontUsePool);
                            }


                        } // if (ek)




                    }

                }



        }







        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger)
            {
                return;
            }
            if (JestOtwarta == true)
                return;


            if (other.tag == "Gracz")
            {
                if (PlayerProfile.Instance.StatystykiGracza.IloscKluczy > 0)
                {
                    // Odejmujemy jeden klucz
                    PlayerProfile.Instance.StatystykiGracza.DodajKucze(-1);


                    Render.sprite = ElementyInfo.Otwarta;
                    GameSounds.PlaySound(DzwiekOtwarcia, transform.position, false);

                    // Efekt otwarcai 
                    if (ParticlaOtwarta != null)
                    {
                        var e = ObjectPoolManager.CreatePooled(ParticlaOtwarta, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
                        e.transform.parent = transform;
                    }

                    // Rozpoczynamy spawnowawnie itemow
                    if (Itemy != null)
                    {
                        if (Itemy.Length > 0)
                        {
                            SpawnujeItemy = true;
                        }

                    }


                    JestOtwarta = true;

                }

            } // if (other.tag == "Gracz")


        } // void OnTriggerEnter2D(Collider2D other)


        // Update is called once per frame
        void Update()
        {
            if (SpawnujeItemy)
            {
                BierzacyCzas += Time.deltaTime;
                if (BierzacyCzas > 0.2f)
                {
                    SpawnujItemy();

                    // inkrementujemy index

                    index++;

                    if (index >= Itemy.Length)
                    {
                        SpawnujeItemy = false;
                        index = 0;
                    }


                    BierzacyCzas = 0f;
                }
            } // if (SpawnujeItemy)



        } // void Update()





    } // public class SkrzyniaOtwieranaLosowa : MonoBehaviour

}

//        Elementy
