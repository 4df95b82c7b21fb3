/*
 * Describes one loot entry and spawns it. ItemsGeneratorType either drops a fixed item found by
 * KluczItemu or asks ItemsGenerator for a random one from Grupa, optionally filtered, passing on
 * the drop chance and rarity weights. SpawnujItem scatters the position first. SpawnItemOnDestroy
 * holds an array of these entries and spawns each one when its object is prepared for destruction,
 * unless DontSpawn is set.
 */
using UnityEngine;

namespace Itemy
{
    /// <summary>
    /// Serializable so that arrays of entries can be stored and edited as part of a component.
    /// </summary>
    [System.Serializable]  
    public class ItemsGeneratorType
    {
        public bool UsunFilter = false;
        public EItemyLosowane Grupa = EItemyLosowane.Wszytskie;
        public ERodzajItemu Filter = ERodzajItemu.Niezidentyfikowany;
        public float SznasaNaWypadniecie = 1f;
        public string KluczItemu = string.Empty;
        public int Wspulczynnik_Normalny = 0;
        public int Wspulczynnik_Zadki = 0;
        public int Wspulczynnik_BardzoZadki = 0;
        public bool ItemKlucz = false;
        public bool SSznasaNaKlucz = false;

        /// <summary>
        /// Sets the same group and chance that the field initializers already give.
        /// </summary>
        public ItemsGeneratorType()
        {
            Grupa = EItemyLosowane.Wszytskie;
            SznasaNaWypadniecie = 1f;
        }

        public bool SpawnujItem(Vector3 _Pozycja, bool _UzyjPromienia, float _Promien, bool _AddForce = true)
        {
            Vector3 pos = _Pozycja;
            // With a radius, the item lands at an offset taken from GameHelper.LosowyKierunek360
            // and scaled by _Promien; without one, it is jittered by up to 0.2 on x and y.
            if (_UzyjPromienia == true)
            {
                Vector2 kierunke2d = GameHelper.LosowyKierunek360();
                pos.x += kierunke2d.x * _Promien;
                pos.y += kierunke2d.y * _Promien;
            }
            else
            {
                float r = Random.Range(-0.2f, 0.2f);
                float r2 = Random.Range(-0.2f, 0.2f);
                pos.x += r;
                pos.y += r2;
            }

            if(ItemKlucz == true)// spawn item o kluczu
            {
                // The chance roll applies to keyed items only when SSznasaNaKlucz is set;
                // otherwise a keyed item that is found always drops.
                if (SSznasaNaKlucz == true)
                {
                    bool szansan = GameHelper.SzansaProcentowa(SznasaNaWypadniecie);
                    if (szansan == false)
                        return false;
                }
                GameItem item = ItemsGenerator.Instance.PobierzItemOKluczu(KluczItemu);
                if (item != null)
                {
                    return ItemsGenerator.Instance.LoasujItemWypadajacy(item, pos, _AddForce);
                }
            }else// losowy item
            {
                // Niezidentyfikowany means no filter; any other value routes to the filtered draw,
                // with UsunFilter passed along.
                if(Filter == ERodzajItemu.Niezidentyfikowany)
                return ItemsGenerator.Instance.LoasujItemWypadajacy(Grupa, SznasaNaWypadniecie, pos, Wspulczynnik_Normalny, Wspulczynnik_Zadki,Wspulczynnik_BardzoZadki, _AddForce);
                else
                    return ItemsGenerator.Instance.LoasujItemWypadajacyFilter(Grupa,UsunFilter, Filter, SznasaNaWypadniecie, pos, Wspulczynnik_Normalny, Wspulczynnik_Zadki, Wspulczynnik_BardzoZadki, _AddForce);
            }

            // Reached only when a keyed item is not found, so an unknown key returns false without
            // spawning anything.
            return false;
        }

        /// <summary>
        /// Returns an item without spawning it: the keyed path ignores the chance, while the random
        /// path passes the chance and weights to LosujItem.
        /// </summary>
        public GameItem PobierzItem()
        {
            if (ItemKlucz == true)
            {
                return ItemsGenerator.Instance.PobierzItemOKluczu(KluczItemu);
            }
            else {
                return ItemsGenerator.Instance.LosujItem(Grupa, SznasaNaWypadniecie, Wspulczynnik_Normalny, Wspulczynnik_Zadki, Wspulczynnik_BardzoZadki, true);
            }
        }
    }

    /// <summary>
    /// Same flow as the loot-table spawner, but the entries are set on this component itself.
    /// </summary>
    public class SpawnItemOnDestroy : MonoBehaviour
    {
        bool ItemWyspanowaney;
        public ItemsGeneratorType[] Itemy;
        public float Promien = 1f;
        public bool UzyjPromienia;
        /// <summary>
        /// Not serialized, so it is false on every new instance and must be set at runtime to
        /// suppress the drop.
        /// </summary>
        [System.NonSerialized]
        public bool DontSpawn;

        void OnPrepareDestroy()
        {
            if (ItemWyspanowaney) return;
            if (DontSpawn == true)
                return;
            if (Itemy != null && Itemy.Length > 0)
            {
                for (int i = 0; i < Itemy.Length; i++)
                {
                    Vector3 pos = this.transform.position;
                    ItemsGeneratorType item = Itemy[i];
                    // Each entry gets the same base position and applies its own offset, so
                    // entries scatter independently.
                    item.SpawnujItem(pos, UzyjPromienia, Promien);
                }
            }
        }

        void Awake()
        {
        }
    }
}
