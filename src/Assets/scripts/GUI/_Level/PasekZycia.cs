/*
 * Shows the player's HP and energy as bars scaled by current over max value, plus keys, gold and
 * boss-currency counts, and up to eight buff icons taken from LevelGUI's buff list. Start locates
 * the child objects by fixed names and caches their TextMesh and SpriteRenderer components. Update
 * repositions the panel from the GUI camera each frame and then rewrites every value from
 * PlayerProfile, so nothing is cached between frames.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LevelGui
{
    public class PasekZycia : MonoBehaviour
    {
        Camera GuiCamera;

        Transform Pozycja;
        LevelGUI MyGUI;

        TextMesh Hp_Text_Info;
        TextMesh Energia_Text_Info;
        TextMesh Klucze_Text_Info;
        TextMesh Boss_Waluta_Text_Info;
        TextMesh Gold_Text_Info;
        
        Transform OknoZycia;
        Transform Energia_Text;
        Transform Zycie_Text;
        Transform Pasek_Energi;
        Transform Pasek_HP;
        Transform Klucze_Text;
        Transform Boss_Waluta_Text;
        Transform Gold_Text;

        /// <summary>
        /// Public, but Start overwrites it with the renderers found under PasekBufow, b_0 to b_7.
        /// </summary>
        public SpriteRenderer[] RenderyBufow;

        public Transform PasekBufow;

        public float Left = 30;
        public float Top = 20;
        Vector3 Left_Top = Vector3.zero;

        /// <summary>
        /// Number of buff slots. Buffs past this count are not shown.
        /// </summary>
        int IloscBufow = 8;

        void UpdatePasekZycia()
        {
            int Hp = PlayerProfile.Instance.StatystykiGracza.IloscZycia;
            int MaxHp = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Zycie.FixedWartosc;

            // The max value is cast to int first. Example: 45 of 60 HP gives 0.75, so the bar's x
            // scale is 0.75 and the text reads 45/60.
            float HpProcenty = (float)Hp / (float)MaxHp;

            Vector3 Skalowanie = new Vector3(HpProcenty, 1f, 1f);
            this.Pasek_HP.localScale = Skalowanie;

            this.Hp_Text_Info.text = Hp.ToString() + "/" + MaxHp.ToString();
        }

        void UpdatePasekEnergi()
        {
            int Energia = PlayerProfile.Instance.StatystykiGracza.IloscEnergi;
            int MaxEnergia = (int)PlayerProfile.Instance.StatystykiGracza.StatystykiGracza.Energia.FixedWartosc;
            

            float EnergiaProcenty = (float)Energia / (float)MaxEnergia;

            Vector3 Skalowanie = new Vector3(EnergiaProcenty, 1f, 1f);
            this.Pasek_Energi.localScale = Skalowanie;

            this.Energia_Text_Info.text = Energia.ToString() + "/" + MaxEnergia.ToString();
        }

        void UpdateKlucze()
        {
            this.Klucze_Text_Info.text = PlayerProfile.Instance.StatystykiGracza.IloscKluczy.ToString();
        }

        void UpdateZloto()
        {
            this.Gold_Text_Info.text = PlayerProfile.Instance.StatystykiGracza.IloscZlota.ToString();
        }

        void UpdateBossWalute()
        {
            this.Boss_Waluta_Text_Info.text = PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa.ToString();
        }

        void UpdatePasekBufow()
        {
            List<MixtureBar> Bufy = MyGUI.PasekBufow;
            // Slots past the current buff count are cleared, so a shrinking list leaves no stale
            // icons.
            for (int i = 0; i < IloscBufow; i++)
            {
                if (i < Bufy.Count)
                {
                    this.RenderyBufow[i].sprite = Bufy[i].Ikona;
                }
                else
                {
                    this.RenderyBufow[i].sprite = null;
                }
            }
        }

        void Start()
        {
            // Requires an OknoZycia child holding Energia_Text, Zycie_Text, Pasek_Energi,
            // Pasek_HP, Boss_Waluta_Text, Klucze_Text and Gold_Text, each text object carrying a
            // TextMesh.
            this.OknoZycia = this.transform.Find("OknoZycia");
            this.Energia_Text = this.OknoZycia.Find("Energia_Text");
            this.Zycie_Text = this.OknoZycia.Find("Zycie_Text");
            this.Pasek_Energi = this.OknoZycia.Find("Pasek_Energi");
            this.Pasek_HP = this.OknoZycia.Find("Pasek_HP");

            this.Boss_Waluta_Text = this.OknoZycia.Find("Boss_Waluta_Text");
            this.Klucze_Text = this.OknoZycia.Find("Klucze_Text");
            this.Gold_Text = this.OknoZycia.Find("Gold_Text");

            this.Hp_Text_Info = this.Zycie_Text.gameObject.GetComponent<TextMesh>();
            this.Energia_Text_Info = this.Energia_Text.gameObject.GetComponent<TextMesh>();
            this.Klucze_Text_Info = this.Klucze_Text.gameObject.GetComponent<TextMesh>();
            this.Boss_Waluta_Text_Info = this.Boss_Waluta_Text.gameObject.GetComponent<TextMesh>();
            this.Gold_Text_Info = this.Gold_Text.gameObject.GetComponent<TextMesh>();



            this.GuiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();

            this.Pozycja = this.transform;
            this.Left_Top = this.GuiCamera.ScreenToWorldPoint(new Vector3(this.Left, this.Top, 0));
            this.Left_Top.z = 0;
            // Screen y counts up from the bottom, so the y is negated to mirror the point about
            // world y = 0. With a GUI camera centred on 0, this places the panel Top pixels below
            // the top edge.
            this.Pozycja.position = new Vector3(this.Left_Top.x, -this.Left_Top.y, 0);
            MyGUI = LevelGUI.Instance;

            this.PasekBufow = this.transform.Find("PasekBufow");
            this.RenderyBufow = new SpriteRenderer[this.IloscBufow];
            for (int i = 0; i < this.IloscBufow; i++)
            {
                string NazwaObiektu = "b_" + i.ToString();
                // Buff slots must be children of PasekBufow named b_0 through b_7.
                this.RenderyBufow[i] = PasekBufow.Find(NazwaObiektu).GetComponent<SpriteRenderer>();
            }
        }

        void Update()
        {
            this.Left_Top = this.GuiCamera.ScreenToWorldPoint(new Vector3(this.Left, this.Top, 0));
            this.Left_Top.z = 0;
            this.Pozycja.position = new Vector3(this.Left_Top.x, -this.Left_Top.y, 0);

            UpdatePasekZycia();
            UpdatePasekEnergi();
            UpdateKlucze();
            UpdateBossWalute();
            UpdateZloto();

            UpdatePasekBufow();
        }
    }
}
