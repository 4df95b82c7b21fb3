using UnityEngine;
using System.Collections.Generic;

namespace UI
{
    // Okno opcji wspolne dla menu i poziomu: zakladki (ogolne, dzwieki, sterowanie, jezyki...)
    // i powrot do menu, z ktorego je otwarto
    public class GUIOptionsWindow : MonoBehaviour
    {
        private static GUIOptionsWindow ObiectInstance;

        public GameObject Opcje;                   // Glowny obiekt okna
        public GameObject MainMenu;                // Menu, do ktorego wraca sie z okna
        public List<GameObject> Zakladki;          // Zakladki okna, widoczna jest jedna

        public static GUIOptionsWindow Instance   // Dostep do instancji, w razie braku tworzona z zasobow
        {
            get
            {
                if (ObiectInstance == null)
                {
                    ObiectInstance = FindObjectOfType<GUIOptionsWindow>();
                    if (ObiectInstance == null)
                    {
                        GameObject Ob = Resources.Load<GameObject>("Globalne/GUI_Opcje");
                        GameObject Okno = ObjectPoolManager.CreatePooled(Ob, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool);
                        Okno.transform.name = "GUI_Opcje";
                        ObiectInstance = Okno.GetComponent<GUI_CanvasObject>().Obiekt.GetComponent<GUIOptionsWindow>();
                    }
                }
                return ObiectInstance;
            }
        }

        // Pokazuje zakladke o indeksie, reszte chowa
        public void Event_OnZakladkaClick(int _Index)
        {
            for (int i = 0; i < this.Zakladki.Count; i++)
            {
                this.Zakladki[i].SetActive(i == _Index);
            }
            GameSounds.PlayGlobalSound2D("gui_button");
        }

        public void Event_OnOptionBackClick()
        {
            this.Opcje.SetActive(false);
            if (this.MainMenu != null)
            {
                this.MainMenu.SetActive(true);
            }
            GameSounds.PlayGlobalSound2D("gui_okno_close");
        }
    }
}
