/*
 * Shows a buff icon in the level GUI for this object. Create builds a GameItem and a MixtureBar
 * from Ikona, Tytol and Opis and registers the bar. StartBuff decides whether that happens in
 * Start or when the player's non-trigger collider enters. OnPrepareDestroy unregisters the bar.
 */
using GameGUI;
using LevelGui;
using UnityEngine;

namespace Itemy
{
    /// <summary>
    /// Pokazuje buffa z danego itemu
    /// </summary>
    public class ItemBuffShower : MonoBehaviour
    {
        public Sprite Ikona;
        public EItemBuffStart StartBuff;
        public string Tytol;
        public string Opis;
        private int Licznik;
        private MixtureBar Buff;
        private GameItem Item;
        /// <summary>
        /// Set by Create; it blocks a second registration and tells OnPrepareDestroy whether there
        /// is a bar to remove.
        /// </summary>
        private bool BuffActive;

        private void Create()
        {
            BuffActive = true;
            Item = new GameItem(Ikona, Tytol, Opis);
            Item.Obiket_Itemu = gameObject;
            Buff = new MixtureBar(Ikona, gameObject, 0, false, Item);
            LevelNewGUIControler.Instance.DodajBuff(Buff);
        }

        private void Start()
        {
            if (StartBuff == EItemBuffStart.OnStart)
            {
                Create();
            }
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Trigger colliders are ignored, so only the player's body counts.
            if (other.isTrigger)
            {
                return;
            }

            if (StartBuff != EItemBuffStart.OnTriggerEnter)
            {
                return;
            }

            if (BuffActive)
            {
                return;
            }

            if (other.tag == "Gracz")
            {
                Create();
            }
        }

        private void OnPrepareDestroy()
        {
            if (BuffActive)
            {
                LevelNewGUIControler.Instance.UsunBuff(Buff);
            }
        }
    }
}
