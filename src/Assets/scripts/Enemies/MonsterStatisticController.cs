/*
 * Holds default stat triples for enemies and keeps each enemy's active debuffs grouped by
 * statistic type. AddDebuf passes a debuff through Filter, then hands it to the EnemyDebufCue for
 * its EEnemyStatistic type. That queue is created on first use and shares Statystyki. RemoveDebuff
 * finds the same queue and removes the entry made by the given object, and Update calls UsunSmieci
 * on every queue each frame.
 */
using System;
using System.Collections.Generic;
using Specjalne;
using UnityEngine;
using Random = System.Random;

namespace Enemies
{
    /// <summary>
    /// Each field is a triple in the layout Statystyka.Reset(Vector3) reads: x is the base value, y
    /// the lower bound, z the upper bound. Passed that way, Zycie (100, 0, 20000) starts at 100,
    /// and FixedWartosc keeps it within 0..20000.
    /// </summary>
    [Serializable]
    public class EnemyDefaultStats
    {
        // PREDKOSC
        public Vector3 Predkosc;
        // ZYCIE
        public Vector3 Zycie;

        // szansa na odda ciosu dla wrogow agresywnych
        public Vector3 SzansaNaOddanieCiosu;
        // odstep ataku wroga w przypadku spotrzezenia gracza 
        public Vector3 OdstepAtaku;
        // najmniejsza odleglosc na jaka moze sie zbilizyc potwor przed atakiem do gracza
        public Vector3 OdstepAtakuAgresywny;
        
        // Poziomy danych buffow debufow
        public Vector3 Pancerz;
        public Vector3 RedukcjaObrazen;
        public Vector3 ZwiekszenieObrazen;
        public Vector3 Zamrozenie;
        public Vector3 Fear;
        public Vector3 PlayerFriendly;
        public Vector3 ZmniejszenieObrazen;


        public EnemyDefaultStats()
        {
            Predkosc = new Vector3(2, 0.5f, 5);
            Zycie = new Vector3(100, 0, 20000);
            SzansaNaOddanieCiosu = new Vector3(5, 0, 100);
            OdstepAtaku = new Vector3(5.6f, 1.5f, 12);
            OdstepAtakuAgresywny = new Vector3(2.6f, 1.0f, 12);
            Pancerz = new Vector3(0, 0, 1000);
            RedukcjaObrazen = new Vector3(0, 0, 100);
            ZwiekszenieObrazen = new Vector3(0, 0, 400);
            Zamrozenie = new Vector3(0, 0, 100);
            Fear= new Vector3(0, 0, 100);
            PlayerFriendly= new Vector3(0, 0, 100);
            ZmniejszenieObrazen= new Vector3(0, 0, 90);
        }
    }

    public class MonsterStatisticController : MonoBehaviour
    {
        public EnemyBuffFilter Filter = new EnemyBuffFilter();
        /// <summary>
        /// NonSerialized, so the inspector never sets it; every queue created in AddDebuf receives
        /// this same instance.
        /// </summary>
        [NonSerialized] public CurrentEnemyStatistic Statystyki = new CurrentEnemyStatistic();
        // debuff jeden na typ
        private Dictionary<EEnemyStatistic, EnemyDebufCue> Debufy = new Dictionary<EEnemyStatistic, EnemyDebufCue>();


        public void AddDebuf(GameObject _Obiekt, EnemyTypStatystyki _Debuff, GameObject _Target,ParticleEffectBuffController _Effect)
        {
            if (_Debuff == null)
            {
                return;
            }
            // The filter is checked only when adding; RemoveDebuff does not consult it.
            var can = Filter.CanAddStatistic(_Debuff);
            if (!can)
            {
                return;
            }
            EnemyDebufCue d = null;
            // TryGetValue leaves d null on a miss, so the first debuff of a type creates that
            // type's queue.
            Debufy.TryGetValue(_Debuff.Typ, out d);
            if (d == null)
            {
                d = new EnemyDebufCue(Statystyki);
                Debufy.Add(_Debuff.Typ, d);
            }
            d.AddDebuf(_Obiekt,_Debuff, _Target,_Effect);
        }

        /// <summary>
        /// Usuwa debuff za pomoca objektu ktory go zrobil
        /// </summary>
        public void RemoveDebuff(GameObject _Obiekt, EnemyTypStatystyki _Debuff)
        {
            if (_Debuff == null)
            {
                return;
            }
            // If no debuff of this type was ever added, there is no queue and the call does
            // nothing.
            EnemyDebufCue d = null;
            Debufy.TryGetValue(_Debuff.Typ, out d);
            if (d != null)
            {
                d.DeleteBuff(_Obiekt);
            }
            
        }

        private void Awake()
        {
            // Replaces the dictionary made by the field initializer, so any debuff added before
            // Awake is dropped. Filter is recreated if serialization left it null, and is then
            // initialized.
            Debufy = new Dictionary<EEnemyStatistic, EnemyDebufCue>();
            if (Filter == null)
            {
                Filter = new EnemyBuffFilter();
            }

            Filter.Initialize();

        }

        private void Start()
        {

        }
        void Update()
        {
            foreach (KeyValuePair<EEnemyStatistic, EnemyDebufCue> kvp in Debufy)
            {
                kvp.Value.UsunSmieci();
            }
        }

        
    }


}
