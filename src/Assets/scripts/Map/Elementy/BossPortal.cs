/*
 * Portal that moves the player to the boss behind a screen fade. A non-trigger player collider
 * entering starts the fade. Update then waits for the fader to reach IsUP, teleports the player,
 * calls SetTeleport again and clears both teleport flags. IsPortaling blocks repeat entries
 * meanwhile.
 */
using LevelGui;
using UnityEngine;
namespace Elementy
{
    public class BossPortal : MonoBehaviour
    {
        public AudioClip TeleportClip;
        private bool IsPortaling;
    
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger)
                return;
            if (this.IsPortaling)
                return;
            if (other.tag == "Gracz")
            {
                LevelGui.UISciemniacz Sciemniacz = LevelNewGUIControler.Instance.Sciemniacz;
                // A fade that is already running blocks a second start.
                if (!Sciemniacz.IsActive)
                {
                    this.IsPortaling = true;
                    GameSounds.PlaySound(this.TeleportClip, this.transform.position, true);
                    Sciemniacz.SetTeleport();
                    PlayerControler.Instance.IsTeleporting = true;
                }
            }
        }
        
        private void Update()
        {
            if (!this.IsPortaling)
                return;
            UISciemniacz Sciemniacz = LevelNewGUIControler.Instance.Sciemniacz;
            if (Sciemniacz.Krok != LevelGui.ESciemniaczFazaKrok.IsUP)
                return;
            PlayerControler.Instance.PortalPlayeraDoBosa();
            Sciemniacz.SetTeleport();
            this.IsPortaling = false;
            PlayerControler.Instance.IsTeleporting = false;
        }
    }
}
