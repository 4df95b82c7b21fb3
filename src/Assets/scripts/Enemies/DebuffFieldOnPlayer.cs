/*
 * Projects debuffs from a circle around this object on a fixed interval. Each time OdstepBufowania
 * reports IsRedy, Update runs the player pass and then the monster pass, and resets the timer. The
 * player pass applies Debufy while the player is inside Promien and removes them as soon as the
 * player is not. The monster pass gives BufyPotworow once to each monster controller it finds and
 * records that controller in Kontrolery. OnPrepareDestroy removes what this object added, using
 * this object as the key.
 */
using Enemies;
using Pathfinding;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Enemies
{
    public class DebuffFieldOnPlayer : MonoBehaviour
    {

        [Tooltip("Wszytskie debufy jakie chcemy nalozyc na gracza")]
        public List<TypDebufu> Debufy;
        /// <summary>
        /// Scan radius in world units. Start replaces it with Kolider's radius when Kolider is
        /// assigned.
        /// </summary>
        public float Promien = 4f;
        public Licznik OdstepBufowania;
        public AudioClip DzwiekBufa;
        public CircleCollider2D Kolider;

        public List<EnemyTypStatystyki> BufyPotworow = new List<EnemyTypStatystyki>();
        [Tooltip("TRUE - potwor tez dostaje debufa")]
        public bool ApplyOnMonsters;

       /// <summary>
       /// Controllers that already received BufyPotworow. These entries are removed only in
       /// OnPrepareDestroy, so a monster that leaves the circle keeps them.
       /// </summary>
       private List<MonsterStatisticController> Kontrolery = new List<MonsterStatisticController>();

        #region DEBUF GRACZA
        private void ApplyDebuf()
        {
            // Stays false unless a non-trigger collider tagged Gracz is found in the scan. While
            // false, the removal branch below runs.
            bool HitPlayer = false;
            // The player scan is limited to the LayerHelper.DestroyableForMonster layers. The
            // monster scan further down uses every layer.
            Collider2D[] Cele = Physics2D.OverlapCircleAll(transform.position, Promien, LayerHelper.DestroyableForMonster);
            foreach (Collider2D c in Cele) 
            {
                if (c.isTrigger == true)
                    continue;

                if (c.tag == "Gracz")
                {
                    HitPlayer = true;
                    if (Debufy != null)
                    {
                        bool Nalozony = false;
                        for (int i = 0; i < Debufy.Count; i++)
                        {
                            // This object is passed as the source, which is the key RemoveDebuff
                            // uses later. The bool result only decides whether DzwiekBufa plays,
                            // so the sound plays if at least one entry reports it was applied.
                            if (PlayerDebuffControler.Instance.AddDebuf(this.gameObject, Debufy[i], PlayerControler.Instance.gameObject, Debufy[i].Effect) == true)
                                Nalozony = true;
                        }
                        if(Nalozony == true)
                            GameSounds.PlaySound(DzwiekBufa, PlayerControler.Instance.transform.position);
                    }
                }
            }
            // Debuffs last only while the player stays in range. On the first tick without the
            // player, each entry keyed by this object is removed.
            if (HitPlayer == false)
            {
                if (Debufy == null)
                    return;
                for (int i = 0; i < Debufy.Count; i++)
                {
                    PlayerDebuffControler.Instance.RemoveDebuff(this.gameObject, Debufy[i]);
                }
            }

        }
        #endregion

        #region DEBUF POTWORKW
        private void ApplyDebufyPotwora()
        {
            if (ApplyOnMonsters == false)
                return;

            if (BufyPotworow.Count == 0)
                return;

            
            // Destroyed components compare equal to null under Unity's equality. RemoveAt shifts
            // later items down, so i-- rechecks the same index instead of skipping an element.
            for (int i = 0; i < Kontrolery.Count; i++)
            {
                if (Kontrolery[i] == null)
                {
                    Kontrolery.RemoveAt(i);
                    i--;
                }
            }
            Collider2D[] Cele = Physics2D.OverlapCircleAll(transform.position, Promien);
            foreach (Collider2D c in Cele)
            {
                if (c.isTrigger == true)
                    continue;

                if( c.tag == "Potwor" || c.tag == "Boss")
                {
                    MonsterStatisticController MKontr = c.gameObject.GetComponent<MonsterStatisticController>();
                    if(MKontr != null)
                    {
                        // Prevents stacking: a controller already listed gets nothing more on
                        // later ticks.
                        if(Kontrolery.Contains( MKontr) == false)
                        {
                            for (int i = 0; i < BufyPotworow.Count; i++)
                            {
                                MKontr.AddDebuf(this.gameObject, BufyPotworow[i], c.gameObject, BufyPotworow[i].Effect);
                            }
                            Kontrolery.Add(MKontr);
                        }
                    }
                }
            }
        }
        #endregion

        private void OnPrepareDestroy()
        {
            // A null Debufy returns here before the monster cleanup below runs as well.
            if (Debufy == null)
                return;
            for (int i = 0; i < Debufy.Count; i++)
            {
                PlayerDebuffControler.Instance.RemoveDebuff(this.gameObject, Debufy[i]);
            }
            if(ApplyOnMonsters == true)
            {
                for (int i = 0; i < Kontrolery.Count; i++)
                {
                    // Controllers destroyed since their last prune are skipped, and only the
                    // survivors have their entries removed.
                    if (Kontrolery[i] != null)
                    {
                        for (int j = 0; j < BufyPotworow.Count; j++)
                        {
                            Kontrolery[i].RemoveDebuff(this.gameObject, BufyPotworow[j]);
                        }
                    }
                }
            }
        }
        //*******************************************************************************************************
        void Start ()
        {
            // CircleCollider2D.radius is the collider's own value and does not include the
            // transform's scale.
            if (Kolider != null)
                Promien = Kolider.radius;
            
        }

        void Update()
        {
            OdstepBufowania.CurrentValue += Time.deltaTime;
            if (OdstepBufowania.IsRedy == true)
            {
                ApplyDebuf();
                ApplyDebufyPotwora();
                // The timer is reset to zero rather than reduced by the interval, so any time past
                // the threshold is dropped.
                OdstepBufowania.CurrentValue = 0f;
            }
        }
    }
}
