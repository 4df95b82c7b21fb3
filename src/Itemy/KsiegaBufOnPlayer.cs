/*
 * Shows a buff icon with a tooltip on the level GUI when it starts, and removes itself once more
 * than CzasTrwania seconds have passed.
 */
using UnityEngine;

namespace Itemy
{
    public class KsiegaBufOnPlayer : MonoBehaviour
    {
        public string TooltipTytol;
        public string TooltipOpis;
        public Sprite Ikona;

        public float CzasTrwania = 10;
        private float CurrentCzas = 0;

        void Start()
        {
            GameItem NotyNaTasmie = new GameItem(Ikona, TooltipTytol, TooltipOpis, this.gameObject);
            LevelGui.LevelNewGUIControler.Instance.DodajBuff(NotyNaTasmie.InterfaceIcon, gameObject, 0, false, NotyNaTasmie);
        }

        void Update()
        {
            CurrentCzas += Time.deltaTime;

            // The comparison is strictly greater, so removal happens on the first frame past the
            // duration.
            if (CurrentCzas > CzasTrwania)
            {
                ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
            }
        }
    }
}
