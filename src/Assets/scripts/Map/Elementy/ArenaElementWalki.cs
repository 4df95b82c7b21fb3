using System;
using UnityEngine;
using Enemies;

namespace Elementy
{
    /// <summary>
    /// Jedna fala potworow areny (ArenaWalki): co i ile spawnowac, i co zmienic na arenie gdy fala wchodzi
    /// </summary>
    [Serializable]
    public class ArenaElementWalki
    {
        /// <summary>
        /// Copies of Obiket spawned for this wave; zero or less spawns nothing, and the arena moves
        /// to the next wave on the following frame.
        /// </summary>
        public int Ilosc = 1;
        public GameObject Obiket;
        public EEnemySkilType TypPotwora;

        public bool ZmienGrafike = false;
        public SpriteRenderer Render;
        public Sprite Sprajt;
        public bool ZmienKolor = false;
        public Color Kolor = Color.white;

        [Tooltip("Efekt wlaczany gdy fala wchodzi")]
        public bool AktywujEfekt = false;
        public GameObject Efekt;

        public AudioClip DzwiekPojawienia;

        /// <summary>
        /// Start areny: efekt fali czeka wylaczony az fala wejdzie
        /// </summary>
        public void Create()
        {
            // Called once from ArenaWalki.Start, so the wave's effect stays switched off until
            // SpawnPotworow turns it on when this wave enters.
            if (AktywujEfekt)
            {
                GameHelper.EnableAllParticleEffects(Efekt, false, true);
            }
        }
    }
}
