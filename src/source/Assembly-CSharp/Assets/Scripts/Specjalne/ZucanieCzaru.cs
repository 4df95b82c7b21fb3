using System;
using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Efekt rzucania czaru na pocisku: gdy pocisk powstaje, na rzucajacym (graczu albo potworze w Obiekt)
    /// pojawia sie efekt rzucania. Potwory i bosowie ustawiaja Obiekt na siebie i ZucajNaGraczu = false.
    /// </summary>
    public class ZucanieCzaru : MonoBehaviour
    {
        public GameObject Efekt; // prefab efektu rzucania
        public bool ZucajNaGraczu = true; // TRUE - efekt na graczu (pociski gracza)

        [NonSerialized]
        public GameObject Obiekt; // potwor rzucajacy czar
        [NonSerialized]
        public bool IsDisabled = false; // TRUE - bez efektu (np. kolejne pociski z jednego rzutu)

        // tworzacy pocisk ustawil juz Obiekt i flagi
        void Start()
        {
            if (IsDisabled) return;
            if (Efekt == null) return;

            Transform rzucajacy = null;
            if (ZucajNaGraczu)
            {
                rzucajacy = PlayerControler.Instance.transform;
            }
            else if (Obiekt != null)
            {
                rzucajacy = Obiekt.transform;
            }
            if (rzucajacy == null) return;

            GameObject efekt = ObjectPoolManager.CreatePooled(Efekt, rzucajacy.position, Quaternion.identity, EPoolOptions.DontUsePool);
            efekt.transform.parent = rzucajacy;
            efekt.AddComponent<DestroyAfterParticlesEnd>();
        }
    }
}
