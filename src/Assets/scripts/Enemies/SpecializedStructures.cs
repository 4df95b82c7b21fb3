/*
 * Serializable enemy data types: a counter that is ready once its value reaches a maximum, an
 * optional Z-axis angle applied to a transform, and a boss's list of integer HP phases.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Enemies
{
    using Tools;

    [System.Serializable]
    public struct Licznik
    {
        public float MaxValue;
        public float CurrentValue;
        public Licznik(float _Max)
        {
            this.MaxValue = _Max;
            CurrentValue = 0;
        }

        public bool IsRedy { get {
                // Overshooting also counts as ready: max 2 with current 2.5 gives true.
                if (CurrentValue >= MaxValue) return true;
                return false;
            } }
        /// <summary>
        /// Max and current are both 0, so an Empty counter is ready at once.
        /// </summary>
        public static Licznik Empty { get { return new Licznik(0); } }
    }

    [System.Serializable]
    public struct ElementKont
    {
        public bool UzyjKonta;
        public float Kont;

        /// <summary>
        /// Mozna uzywac jako strukture wlasna
        /// </summary>
        /// <param name="_UzyjKonta">czy uzyc</param>
        /// <param name="_Kont">wartosc konta</param>
        public ElementKont(bool _UzyjKonta,float _Kont)
        {
            this.UzyjKonta = _UzyjKonta;
            this.Kont = _Kont;
        }


        /// <summary>
        /// Ustawia konta na transform
        /// </summary>
        /// <param name="_tr">transform na ktory ma zadzialac</param>
        public void UstawKont(Transform _tr)
        {
            if (_tr == null) return;
            if (!UzyjKonta) return;

            // Replaces the whole rotation and clears any X or Y tilt; Kont 90 gives a quarter turn
            // about Z.
            _tr.rotation = Quaternion.Euler(new Vector3(0, 0, Kont));
        }

        /// <summary>
        /// Enabled with angle 0, so applying it resets the rotation to identity.
        /// </summary>
        public static ElementKont Zero { get { return new ElementKont(true, 0); } }
        
    }

    [System.Serializable]
    public class BossHpPhase
    {
        public List<int> FazyHp = new List<int>();

        public BossHpPhase()
        {
            FazyHp = new List<int>();
        }
    }

}
