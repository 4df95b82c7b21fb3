/*
 * Picks a random set of enemy skills from weighted groups. Each EnemySkillDataBaseGroup adds up to
 * MaxSkili of its Skile to a shared list. If MaxSkili covers the whole group, every skill is
 * added. Otherwise skills are drawn without replacement, in proportion to Waga.
 * EnemySkilsDataBase.GetSkils runs every group in order into one list. GetColor and GetSkilsCount
 * map an EEnemySkilType to a tint and to a random skill count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Enemies
{
    [Serializable]
    public class EnemySkillDataBaseCue
    {
        public GameObject Obiekt;
        public string Nazwa = string.Empty;
        public int Waga = 5;
    }
    [Serializable]
    public class EnemySkillDataBaseGroup
    {
        public string Nazwa = string.Empty;
        [Tooltip("Ile skili ma byc dodane do losowania z tej grupy")]
        public int MaxSkili = 1;

        public List<EnemySkillDataBaseCue> Skile = new List<EnemySkillDataBaseCue>();

        /// <summary>
        /// Returns an index with probability Waga divided by the total weight. For weights 5, 3, 2
        /// the total is 10 and Random.Range(0, 10) gives 0 to 9. Values 0–4 select index 0 (running
        /// sum 5), 5–7 select index 1 (sum 8), and 8–9 select index 2. When the total is 0, no
        /// running sum exceeds the roll, and the sentinel 99999999 comes back.
        /// </summary>
        private int SkilSpecjalneZWag(List<EnemySkillDataBaseCue> lista)
        {
            int SumaWag = 0;
            int Losowanie = 0;
            for (int i = 0; i < lista.Count; i++)
            {
                SumaWag += lista[i].Waga;
            }
            Losowanie = UnityEngine.Random.Range(0, SumaWag);
            int Znaleziono = 99999999;
            SumaWag = 0;
            for (int i = 0; i < lista.Count; i++)
            {
                SumaWag += lista[i].Waga;
                if (SumaWag > Losowanie)
                {
                    Znaleziono = i;
                    break;
                }
            }

            return Znaleziono;
        }
        public void GetSkils(List<EnemySkillDataBaseCue> _Lista)
        {
            if (Skile == null || Skile.Count == 0)
                return;

            if (MaxSkili == 0)
                return;


            List<EnemySkillDataBaseCue> SkileWBazie = new List<EnemySkillDataBaseCue>();
            SkileWBazie.AddRange(Skile);

            // When the group has no more skills than MaxSkili, all of them are added in list
            // order, with no random draw.
            if (MaxSkili >= SkileWBazie.Count)
            {
                _Lista.AddRange(Skile);
                return;
            }

            for (int i = 0; i < MaxSkili; i++)
            {
                int lost = 0;
                lost = UnityEngine.Random.Range(0, SkileWBazie.Count);

                // The weighted index is the one that is used.
                lost = SkilSpecjalneZWag(SkileWBazie);

                
                // An index past the end only happens with the sentinel, meaning the remaining
                // weights sum to zero. Setting i to MaxSkili ends the loop with fewer picks than
                // asked for.
                if (lost < SkileWBazie.Count)
                {
                    _Lista.Add(SkileWBazie[lost]);
                    // Removing the pick from the working copy lets each skill be chosen at most
                    // once per call, and leaves Skile itself unchanged.
                    SkileWBazie.RemoveAt(lost);
                }
                else
                {
                    i = MaxSkili;
                    continue;
                }
            }
        }
    }

    public class EnemySkilsDataBase : MonoBehaviour
    {
        public EnemyDefaultStats StatystykiZadki;
        public EnemyDefaultStats StatystykiBardzoZadki;

        public Color EnemyZadki = Color.white;
        public Color EnemyBardzoZadki = Color.white;

        public Vector2 IloscSkiliZadki = new Vector2(1f, 3f);
        public Vector2 IloscSkiliBardzozadki = new Vector2(2f, 5f);
        public Vector2 IloscSkiliMiniBoss = new Vector2(3f, 6f);

        public List<EnemySkillDataBaseGroup> Skile = new List<EnemySkillDataBaseGroup>();


        /// <summary>
        /// Returns a new list on each call. Results are grouped by group order, and a null Skile
        /// yields an empty list.
        /// </summary>
        public List<EnemySkillDataBaseCue> GetSkils()
        {
            List<EnemySkillDataBaseCue> _Lista = new List<EnemySkillDataBaseCue>();
            if(Skile != null)
            {
                for(int i = 0; i < Skile.Count; i++)
                {
                    Skile[i].GetSkils(_Lista);
                }
            }
            return _Lista;
        }

        public Color GetColor(EEnemySkilType _Typ)
        {
            switch (_Typ)
            {
                case EEnemySkilType.Zadki:
                    return EnemyZadki;
                case EEnemySkilType.BardzoZadki:
                    return EnemyBardzoZadki;
            }
            // Any type other than Zadki and BardzoZadki falls back to white.
            return Color.white;
        }

        public int GetSkilsCount(EEnemySkilType _Typ)
        {
            switch (_Typ)
            {
                case EEnemySkilType.Zadki:
                    return GameHelper.RandomRangeInt(IloscSkiliZadki);
                case EEnemySkilType.BardzoZadki:
                    return  GameHelper.RandomRangeInt(IloscSkiliBardzozadki);
                case EEnemySkilType.MiniBoss:
                    return  GameHelper.RandomRangeInt(IloscSkiliMiniBoss);
            }
            // Types without a configured range get zero skills.
            return 0;
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
