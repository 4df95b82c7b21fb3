/*
 * Chest opened with a key. Start takes the loot list from LootMenager when UzyjLotuMenagera is
 * set, otherwise the inspector array Itemy is used. When the player's body touches the chest with
 * at least one key, one key is spent. The open sprite, sound and particle are then shown, and the
 * chest is marked open for good. Update spawns the loot entries one at a time, one per 0.2-second
 * gap. Each entry is a chance roll through ItemsGenerator, so some may drop nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Elementy;
using DataBaseMenagers;

namespace Elementy
{
public class SkrzyniaOtwierana : MonoBehaviour
{
    public ELootTYpe TypLotu;
    public bool UzyjLotuMenagera;
    public Itemy.ItemsGeneratorType[] Itemy;


    public Sprite KlatkaOtwarta;
    public AudioClip DzwiekOtwarcia;
    public AudioClip DzwiekWypadaniaItemow;
    private bool JestOtwarta = false;
    private SpriteRenderer Render;
    public GameObject WybuchItemu;
    public GameObject ParticlaOtwarta;

    /// <summary>
    /// Next loot entry to roll. Update advances it and resets it to 0 after the last one.
    /// </summary>
    private int index = 0;
    private bool SpawnujeItemy;
    /// <summary>
    /// Starts at 1, above the 0.2 gap, so the first entry spawns on the first frame after opening.
    /// </summary>
    private float BierzacyCzas = 1f;

    public bool UzyjPromienia = false;
    public float Promien = 1f;

    void Awake()
    {
    }


    void Start()
    {
        // Pobieramy loot

        Render = GetComponent<SpriteRenderer>();

        if (UzyjLotuMenagera)
        {
            Itemy = LootMenager.Instance.GetLoots(TypLotu);
        }



    } // void Start ()

 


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
                // Zasieg spawnowania
                var SpawnPozycja = transform.position;
                var ItemInfo = Itemy[index];

                // spawn z promienia 
                if (UzyjPromienia)
                {
                    // With UzyjPromienia, the drop point is moved along a direction from
                    // LosowyKierunekZZakresu(20, 160), scaled by Promien.
                    var Znorm = GameHelper.LosowyKierunekZZakresu(20f, 160f);

                    SpawnPozycja.x = SpawnPozycja.x + Znorm.x * Promien;
                    SpawnPozycja.y = SpawnPozycja.y + Znorm.y * Promien;

                }
                else  // spawn bez promienia 
                {
                    // Without a radius, the drop lands within ±0.2 of the chest on each axis.
                    float X = UnityEngine.Random.Range(-0.2f, 0.2f);
                    float Y = UnityEngine.Random.Range(-0.2f, 0.2f);
                    SpawnPozycja.x = SpawnPozycja.x + X;
                    SpawnPozycja.y = SpawnPozycja.y + Y;
                }

                
                //  Wlasciwy Spawn
                var ek = ItemsGenerator.Instance.LoasujItemWypadajacy(ItemInfo.Grupa, ItemInfo.SznasaNaWypadniecie, SpawnPozycja, ItemInfo.Wspulczynnik_Normalny, ItemInfo.Wspulczynnik_Zadki, ItemInfo.Wspulczynnik_BardzoZadki, true);

                // jezeli item wypadl to wyspawnuj przy nim efekt
                if (ek)
                {
                    GameSounds.PlaySound(DzwiekWypadaniaItemow, SpawnPozycja, false);


                    if (WybuchItemu != null)
                    {
                        ObjectPoolManager.CreatePooled(WybuchItemu, SpawnPozycja, Quaternion.identity, EPoolOptions.DontUsePool);
                    }

               
                }
                
                
                

                
            }

        }


    }

  

    public void DetectSide(Vector3 _Obiekt)
    {
    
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
            // Without a key nothing happens and the chest stays closed, so a later touch can try
            // again.
            if (PlayerProfile.Instance.StatystykiGracza.IloscKluczy > 0)
            {
                // Odejmujemy jeden klucz
                PlayerProfile.Instance.StatystykiGracza.DodajKucze(-1);


                Render.sprite = KlatkaOtwarta;
                GameSounds.PlaySound(DzwiekOtwarcia, transform.position, false);

                // Efekt otwarcai 
                if (ParticlaOtwarta != null)
                {
                    var e = ObjectPoolManager.CreatePooled(ParticlaOtwarta, transform.position, Quaternion.identity, EPoolOptions.DontUsePool);
                    e.transform.parent = transform;
                }

                if (Itemy != null)
                {
                    if (Itemy.Length > 0)
                    {
                        // An empty or missing loot list still opens the chest and spends the key,
                        // but nothing is spawned.
                        SpawnujeItemy = true;
                    }
                
                }
                

                // Set last; once open, the early return above blocks any further use.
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

                // After the last entry, spawning stops and index goes back to 0.
                if (index >= Itemy.Length)
                {
                    SpawnujeItemy = false;
                    index = 0;
                }


                BierzacyCzas = 0f;
            }
        }



    }
}
}
//        Elementy
