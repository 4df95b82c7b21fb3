/*
 * Shows a pulsing glow with a sound while the player's health is at or below a threshold. Each
 * frame, Update compares IloscZycia with what GameHelper.WartoscProcentowaZLiczby returns for the
 * Zycie stat and HpPonizej. At or below that value the glow is shown and pulsed; above it the glow
 * is reset and hidden.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelGUIPlayerLowHP : MonoBehaviour
    {
        public int HpPonizej = 20;
        private Vector2 Pulsacja = new Vector2(0.01f, 0.4f);
        private float PulsacjaAmount = 0.3f;
        public Image Poswiata;
        public AudioClip Dzwiek;
        private float CurrentPulsacja = 0.0f;
        private Boolean Anim = false;
        private bool isUp = true;

        private void Pulsuj()
        {
            Anim = true;
            Color c = Poswiata.color;
            if (isUp)
            {
                // The alpha climbs at 0.3 per second to 0.4, then swings between 0.01 and 0.4,
                // each leg taking 1.3 s. The sound plays each time the alpha reaches the lower
                // bound.
                CurrentPulsacja += Time.deltaTime * PulsacjaAmount;
                if (CurrentPulsacja >= Pulsacja.y)
                {
                    CurrentPulsacja = Pulsacja.y;
                    isUp = false;
                }
            }
            else
            {
                CurrentPulsacja -= Time.deltaTime * PulsacjaAmount;
                if (CurrentPulsacja <= Pulsacja.x)
                {
                    CurrentPulsacja = Pulsacja.x;
                    isUp = true;
                    GameSounds.PlaySound(Dzwiek, transform.position, true);
                }
            }

            if (CurrentPulsacja <= 0.0f)
                CurrentPulsacja = 0.0f;
            if (CurrentPulsacja >= 1.0f)
                CurrentPulsacja = 1.0f;
            c.a = CurrentPulsacja;
            Poswiata.color = c;
        }

        void Start()
        {
            Anim = true;
            Poswiata.gameObject.SetActive(false);
        }

        void Update()
        {
            Single fStat = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;
            Single HpGracza = PlayerProfile.Instance.StatystykiGracza.IloscZycia;

            Single WartoscTest = GameHelper.WartoscProcentowaZLiczby(fStat, HpPonizej);
            if (HpGracza > WartoscTest)
            {
                // Anim makes this reset run once each time health goes back above the threshold,
                // instead of every frame; Start and Pulsuj set it again so the next recovery
                // resets too. Resetting the alpha and direction makes the next warning fade in
                // from 0.
                if (Anim)
                {
                    Color c = Poswiata.color;
                    c.a = 0.0f;
                    Poswiata.color = c;
                    CurrentPulsacja = 0.0f;
                    isUp = true;
                    Anim = false;
                    Poswiata.gameObject.SetActive(false);
                }
            }
            else
            {
                Poswiata.gameObject.SetActive(true);
                Pulsuj();
            }
        }
    }
}
