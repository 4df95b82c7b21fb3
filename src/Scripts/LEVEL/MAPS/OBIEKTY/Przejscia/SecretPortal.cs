/*
 * One of a pair of linked secret portals. Start writes this portal into its partner's info, so the
 * link runs both ways. Touching the portal starts the screen fade and marks the player as
 * teleporting. Update waits for the fade phase IsUP, then moves the player and camera to the
 * partner's PortalPosition and clears both flags. PlayerControler.IsTeleporting keeps the partner
 * from firing when the player lands inside it.
 */
using UnityEngine;
using Elementy;

namespace Elementy
{
public class SecretPortal : MonoBehaviour
{
    public SecretPortalInfo info;
    public AudioClip TeleportClip;
    public Transform PortalPosition;
    private bool IsPortaling;

    void Start()
    {
        if (info.PortalPrzejscia != null)
        {
            // Links the partner back to this portal.
            info.PortalPrzejscia.info.PortalPrzejscia = this;
        }

        IsPortaling = false;
    }

    void Teleport()
    {
        // Only x and y are copied, so the player and camera keep their z depth.
        var myPos = info.PortalPrzejscia.PortalPosition.position;

        Vector3 PlayerPos = PlayerControler.Instance.transform.position;
        PlayerPos.x = myPos.x;
        PlayerPos.y = myPos.y;
        PlayerControler.Instance.transform.position = PlayerPos;

        CameraFallow NormalnaKamera = GameObject.FindObjectOfType<CameraFallow>();

        Vector3 KameraPos = NormalnaKamera.transform.position;
        KameraPos.x = myPos.x;
        KameraPos.y = myPos.y;
        NormalnaKamera.transform.position = KameraPos;



    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            return;
        }
        if (IsPortaling)
        {
            return;
        }
        if (info.PortalPrzejscia == null)
        {
            return;
        }
        // Set while any portal's teleport is running, so the destination portal ignores the
        // arriving player.
        if (PlayerControler.Instance.IsTeleporting)
        {
            return;
        }

        if (other.tag == "Gracz")
        {
            var Sciemniacz = LevelGui.LevelNewGUIControler.Instance.Sciemniacz;

            // An active fade is not interrupted or restarted.
            if (Sciemniacz.IsActive == false)
            {
                IsPortaling = true;
                GameSounds.PlaySound(TeleportClip, transform.position, true);
                Sciemniacz.SetTeleport();
                PlayerControler.Instance.IsTeleporting = true;
            }

        } // if (other.tag == "Gracz")


    } // void OnTriggerEnter2D(Collider2D other)


    void Update()
    {
        if (IsPortaling)
        {
            var Sciemniacz = LevelGui.LevelNewGUIControler.Instance.Sciemniacz;
            // The jump waits for this fade phase, and SetTeleport is then called again.
            if (Sciemniacz.Krok == LevelGui.ESciemniaczFazaKrok.IsUP)
            {
                Teleport();
                Sciemniacz.SetTeleport();
                IsPortaling = false;
                PlayerControler.Instance.IsTeleporting = false;
            }
        }
    }

}
}
