/*
 * Places copies of ObiektySpawnowane at a list of positions. InicjalizujSpawner fills that list by
 * RodzajSpawnowania. It can pick one random monster-layer collider, every Potwor/Boss in range,
 * one random point, or IloscSpawnow random points around this object. Update then spawns from the
 * list, either all at once or one every OdstepSpawnu seconds. Index tracks how far it has got. In
 * one-shot mode the object removes itself once the list is used up. With ObiektDzialaCalyCzas it
 * waits on the LicznikSpawsnu timer, rebuilds the list and starts again.
 */
using UnityEngine;
using Enemies;
using System.Collections.Generic;

namespace Itemy
{
    public class SpawnujNaWroguBombe : MonoBehaviour
    {
        public ETypSpawnowaniaBomby RodzajSpawnowania;
        public float Dystans = 5.4f;
        public bool SpawnujInstantowo = true;
        public float MinimalnyDystans = 0f;
        public float OdstepSpawnu = 0.03f;
        public Vector2 PrzedzialKontow = new Vector2(0, 360);
        public int IloscSpawnow = 4;
        public GameObject[] ObiektySpawnowane;
        public bool ObiektDzialaCalyCzas;
        public Vector2 OdstepSpawnuPernament = new Vector2(3, 7);
        /// <summary>
        /// Timer that gates each cycle in continuous mode. Its MaxValue is drawn once in Start from
        /// OdstepSpawnuPernament.
        /// </summary>
        private Enemies.Licznik LicznikSpawsnu;

        private bool Zainicjalizowany;

        /// <summary>
        /// Cleared and refilled by InicjalizujSpawner; Index points at the next entry still to
        /// spawn.
        /// </summary>
        private List<Vector3> PozycjeSpawnu = new List<Vector3>();
        private Transform Pozycja;

        private bool SpawnZakonczony;
        private int Index = 0;
        private float CurrentTIme;

        public void SpawnujObiekt(Vector3 _Pozycja)
        {
            if (ObiektySpawnowane != null && ObiektySpawnowane.Length > 0)
            {
                for (int i = 0; i < ObiektySpawnowane.Length; i++)
                {
                    ObjectPoolManager.CreatePooled(ObiektySpawnowane[i], _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
                }
            }
        }

        public void ZnajdzWrogow()
        {
            Collider2D[] Cele = Physics2D.OverlapCircleAll(Pozycja.position, Dystans, LayerHelper.Monsters);

            if (Cele != null && Cele.Length > 0)
            {
                if (RodzajSpawnowania == ETypSpawnowaniaBomby.PojedynczaNaPotworze)
                {


                    // This mode picks from every collider on the monster layer. Unlike the
                    // all-monsters mode, it does not filter by tag.
                    var Cenel = Cele[Random.Range(0, Cele.Length)];
                    PozycjeSpawnu.Add(Cenel.transform.position);

                }
                else if (RodzajSpawnowania == ETypSpawnowaniaBomby.NaWszystkichPotworach)
                {
                    foreach (var C in Cele)
                    {
                        if (C.tag == "Potwor" || C.tag == "Boss")
                        {
                            PozycjeSpawnu.Add(C.transform.position);
                        }
                    }
                }
            }
        }
        void JednaBomba()
        {

            Vector3 PozycjaSpawnu = Pozycja.position;
            // The spawn point is flattened to z = 0 before the random offset is added.
            PozycjaSpawnu.z = 0;
            var Kier = GameHelper.LosowyKierunekZZakresu(PrzedzialKontow.x, PrzedzialKontow.y);

            // The distance is drawn between 0 and Dystans and raised to MinimalnyDystans when
            // lower. With Dystans 5.4 and MinimalnyDystans 2, a roll of 1.1 becomes 2. Short rolls
            // therefore pile up on the inner edge rather than being redrawn.
            float Dyst = UnityEngine.Random.Range(0, Dystans);
            if (Dyst < MinimalnyDystans)
            {
                Dyst = MinimalnyDystans;
            }
            Kier *= Dyst;
            PozycjaSpawnu.x += Kier.x;
            PozycjaSpawnu.y += Kier.y;
            PozycjeSpawnu.Add(PozycjaSpawnu);
        }
        void WieleBomb()
        {

            // Each bomb gets its own direction within PrzedzialKontow and its own distance, drawn
            // by the same rule as JednaBomba.
            for (int i = 0; i < IloscSpawnow; i++)
            {

                Vector3 PozycjaSpawnu = Pozycja.position;
                PozycjaSpawnu.z = 0;
                var Kier = GameHelper.LosowyKierunekZZakresu(PrzedzialKontow.x, PrzedzialKontow.y);

                float Dyst = UnityEngine.Random.Range(0, Dystans);
                if (Dyst < MinimalnyDystans)
                {
                    Dyst = MinimalnyDystans;
                }
                Kier *= Dyst;
                PozycjaSpawnu.x += Kier.x;
                PozycjaSpawnu.y += Kier.y;
                PozycjeSpawnu.Add(PozycjaSpawnu);

            }
        }
        void InicjalizujSpawner()
        {
            // Clearing first means a rebuild in continuous mode replaces the old positions instead
            // of adding to them.
            PozycjeSpawnu.Clear();


            switch (RodzajSpawnowania)
            {
                case ETypSpawnowaniaBomby.PojedynczaNaPotworze:
                    ZnajdzWrogow();
                    break;
                case ETypSpawnowaniaBomby.NaWszystkichPotworach:
                    ZnajdzWrogow();
                    break;
                case ETypSpawnowaniaBomby.JednaBomba:
                    JednaBomba();
                    break;
                case ETypSpawnowaniaBomby.WieleBombWDystansie:
                    WieleBomb();
                    break;
            }
        }

        public void SpawnujInstantowoObiekty()
        {
            for (int i = 0; i < PozycjeSpawnu.Count; i++)
            {
                SpawnujObiekt(PozycjeSpawnu[i]);
            }
            // Jumping Index to the end is what tells Update the list has been used up.
            Index = PozycjeSpawnu.Count;
        }

        public void SpawnujCzsowo()
        {
            CurrentTIme += Time.deltaTime;
            if (CurrentTIme >= OdstepSpawnu)
            {
                // No bounds check here; both callers first make sure Index < PozycjeSpawnu.Count.
                SpawnujObiekt(PozycjeSpawnu[Index]);
                Index++;
                // Resetting to 0 drops any time left over, so a long frame still yields only one
                // spawn.
                CurrentTIme = 0;
            }


        }

        void Start()
        {
            Pozycja = transform;

            // With the default range of (3, 7), each continuous cycle waits a random 3–7 seconds.
            LicznikSpawsnu.MaxValue = GameHelper.RandomRange(OdstepSpawnuPernament);
            // The list built here is what one-shot mode uses. In continuous mode the first ready
            // tick rebuilds it anyway, because Zainicjalizowany starts false.
            InicjalizujSpawner();
        }

        void Update()
        {
            if (ObiektDzialaCalyCzas)
            {
                LicznikSpawsnu.CurrentValue += Time.deltaTime;
                if (LicznikSpawsnu.IsRedy)
                {
                    if (!Zainicjalizowany)
                    {
                        InicjalizujSpawner();
                        Zainicjalizowany = true;
                    }
                    if (Index < PozycjeSpawnu.Count)
                    {

                        if (SpawnujInstantowo)
                        {
                            SpawnujInstantowoObiekty();
                        }
                        else
                        {
                            SpawnujCzsowo();
                        }
                    }
                    else
                    {
                        // After a full cycle, the timer, Index and flag are reset, so the next
                        // cycle scans for targets or rolls positions again.
                        LicznikSpawsnu.CurrentValue = 0;
                        Index = 0;
                        Zainicjalizowany = false;
                    }

                }
            }
            else
            {
                // If the scan found no monsters, the list is empty and the object removes itself
                // on its first Update.
                if (Index < PozycjeSpawnu.Count)
                {

                    if (SpawnujInstantowo)
                    {
                        SpawnujInstantowoObiekty();
                    }
                    else
                    {
                        SpawnujCzsowo();
                    }
                }
                else
                {
                    ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);

                }
            }

        }
    }
}
