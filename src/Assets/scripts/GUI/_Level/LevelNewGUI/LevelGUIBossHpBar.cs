/*
 * Shows a boss's name and a slider of its current life against its maximum, refreshed whenever
 * Inicjalizuj or UpdateHp is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelGui
{
    // Pasek zycia bosa w GUI poziomu (uGUI wersja BossHpBar): nazwa bosa i pasek aktualnego zycia
    public class LevelGUIBossHpBar : MonoBehaviour
    {
        public Text Nazwa;
        public Slider PasekHp;

        private int MaxHp;
        private int CurrentHp;

        public void Inicjalizuj(string _Nazwa, int _MaxHp, int _CurrentHp)
        {
            this.Nazwa.text = _Nazwa;
            this.MaxHp = _MaxHp;
            this.CurrentHp = _CurrentHp;
            UpdatePasekZycia();
        }

        public void UpdateHp(int _CurrentHp)
        {
            this.CurrentHp = _CurrentHp;
            // Only the lower bound is clamped here; -15 is shown as 0.
            if (this.CurrentHp < 0)
            {
                this.CurrentHp = 0;
            }
            UpdatePasekZycia();
        }

        private void UpdatePasekZycia()
        {
            // maxValue is set before value on every refresh, so the slider clamps the value
            // against the current maximum.
            this.PasekHp.maxValue = (float)this.MaxHp;
            this.PasekHp.value = (float)this.CurrentHp;
        }
    }
}
