/*
 * Keeps the spell and skill bar pinned a fixed number of pixels above the bottom of the GUI
 * camera's view and mirrors the player's equipped spell and usable-item icons. Start caches the
 * player's stats, items and four child sprite renderers found by name. Update recomputes the
 * position every frame, so screen-size changes are followed, then refreshes each icon and tints it
 * red when it can't be used.
 */
using UnityEngine;

namespace LevelGui
{
    public class PasekSpeli : MonoBehaviour
    {
        Camera GuiCamera;

        Transform Pozycja;

        SpriteRenderer PociskMaly;
        SpriteRenderer PociskDuzy;
        SpriteRenderer SkilUzywalny;
        SpriteRenderer SkilUzywalnyCD;
        ActivePlayerItems Itemy;
        CurrentPlayerStats StatyGracza;
        PlayerControler Gracz;

        /// <summary>
        /// Pixel offset from the screen's bottom edge, converted to world space through the GUI
        /// camera.
        /// </summary>
        public float Bottom = 15;
        Vector3 Bottom_Center = Vector3.zero;

        void UpdateMalyPocisk()
        {
            if (this.Itemy.CzarMaly.JestAktywny())
            {
                this.PociskMaly.sprite = this.Itemy.CzarMaly.Item.InterfaceIcon;
            }
            else
            {
                this.PociskMaly.sprite = null;
            }
        }

        void UpdateDuzyPocisk()
        {
            if (this.Itemy.CzarDuzy.JestAktywny())
            {
                this.PociskDuzy.sprite = this.Itemy.CzarDuzy.Item.InterfaceIcon;
                // FixedWartosc is truncated to int before comparing. Example: a cost of 12.7
                // becomes 12, so 12 energy shows the icon white.
                if (StatyGracza.IloscEnergi >= (int)StatyGracza.StatystykiGracza.KosztEnergiPociskuzy.FixedWartosc)
                {
                    this.PociskDuzy.color = Color.white;
                }
                else
                {
                    this.PociskDuzy.color = Color.red;
                }
            }
            else
            {
                // Only the sprite is cleared; the tint keeps its last value.
                this.PociskDuzy.sprite = null;
            }
        }

        public void UpdateSkilUzywalny()
        {
            if(this.Itemy.ItemUzywalnyRaz.JestAktywny())
            {
                this.SkilUzywalny.sprite = Itemy.ItemUzywalnyRaz.Item.InterfaceIcon;
            }
            else
            {
                this.SkilUzywalny.sprite = null;
            }
        }

        public void UpdateSkilCD()
        {
            if (this.Itemy.ItemUzywalnyCD.JestAktywny())
            {
                // Red while the player can't use the book item (MogeUzycKsziegi false), white
                // otherwise.
                if (Gracz.MogeUzycKsziegi)
                {
                    this.SkilUzywalnyCD.color = Color.white;
                }
                else
                {
                    this.SkilUzywalnyCD.color = Color.red;
                }

                this.SkilUzywalnyCD.sprite = this.Itemy.ItemUzywalnyCD.Item.InterfaceIcon;
            }
            else
            {
                this.SkilUzywalnyCD.sprite = null;
            }
        }

        void Start()
        {
            StatyGracza = PlayerProfile.Instance.StatystykiGracza;
            Gracz = PlayerControler.Instance;
            // Needs a scene object named GuiCamera and children named MalyPocisk, DuzyPocisk,
            // Uzywalny and UzywalnyCD with SpriteRenderers.
            GuiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();
            
            this.Itemy = PlayerControler.Instance.AktywneItemy;
            
            this.PociskMaly = this.transform.Find("MalyPocisk").GetComponent<SpriteRenderer>();
            this.PociskDuzy = this.transform.Find("DuzyPocisk").GetComponent<SpriteRenderer>();
            this.SkilUzywalny = this.transform.Find("Uzywalny").GetComponent<SpriteRenderer>();
            this.SkilUzywalnyCD = this.transform.Find("UzywalnyCD").GetComponent<SpriteRenderer>();

            this.Pozycja = this.transform;
            this.Bottom_Center = this.GuiCamera.ScreenToWorldPoint(new Vector3(0, this.Bottom, 0));
            this.Bottom_Center.z = 0;
            // Only the world y of the bottom offset is used, and x is fixed at 0.
            this.Pozycja.position = new Vector3(0, this.Bottom_Center.y, 0);
        }

        void Update()
        {
            this.Bottom_Center = this.GuiCamera.ScreenToWorldPoint(new Vector3(0, this.Bottom, 0));
            this.Bottom_Center.z = 0;
            this.Pozycja.position = new Vector3(0, this.Bottom_Center.y, 0);

            this.UpdateMalyPocisk();
            this.UpdateDuzyPocisk();
            this.UpdateSkilUzywalny();
            this.UpdateSkilCD(); 
        }
    }
}
