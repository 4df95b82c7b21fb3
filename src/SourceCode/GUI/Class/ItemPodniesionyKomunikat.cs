/*
 * Panel announcing a picked-up item with its icon, localized title and word-wrapped localized
 * description. Awake finds the children "Opis", "Tytol" and "Ikona" and the "GuiCamera" object, so
 * they must exist. Start fixes the panel's height from Top through the GUI camera. Unless Tooltip
 * is set, Update times the panel out after CzasTrwania seconds, clears
 * LevelGUI.AktywnyKomunikatItemu and destroys it through ObjectPoolManager.
 */
using UnityEngine;

namespace LevelGui
{
    public class ItemPodniesionyKomunikat : MonoBehaviour
    {
        public float Top = 20f;
        public float Left;
        public float CzasTrwania = 2f;
        public float MaxWidth = 4f;
        Vector3 Left_Top = Vector3.zero;
        public bool Tooltip;

        Camera GuiCamera;
        Transform Pozycja;
        LevelGUI MyGUI;
        Transform Opis_tr;
        Transform Tytol_tr;
        Transform Ikona_tr;
        TextMesh Opis;
        TextMesh Tytol;
        SpriteRenderer Ikona;
        float CurrentTIme = 0;

        /// <summary>
        /// Wraps by measurement: each word is tried on the TextMesh after the text built so far,
        /// and the rendered width is read. If it exceeds _maxw, a newline goes before the word.
        /// Each word keeps a trailing space, and a word too wide on its own still starts a new
        /// line.
        /// </summary>
        string KalkulujString(TextMesh Text,string _s , float _maxw)
        {
            string[] Slowa = _s.Split(' ');
            string konstruktor = string.Empty;
            for (int i = 0; i < Slowa.Length; i++)
            {
                
                Text.text = konstruktor + Slowa[i];

                // For multi-line text the renderer width is that of the widest line, so earlier
                // lines are counted too.
                if (Text.GetComponent<Renderer>().bounds.size.x > _maxw)
                {
                    konstruktor += "\n" + Slowa[i] + " ";
                }
                else
                {
                    konstruktor += Slowa[i] + " ";
                }
            }
            return konstruktor;
        }

        /// <summary>
        /// The wrap width follows the parent's X scale: MaxWidth 4 under a parent scaled 0.5 wraps
        /// at 2.
        /// </summary>
        public void Inicjalizuj(GameItem _Item)
        {
            //Inicjalizujemy Start
            Ikona.sprite = _Item.InterfaceIcon;

            float SpawnScale = 1f;
            if (transform.parent != null)
            {
                SpawnScale = transform.parent.localScale.x;
            }

            Opis.text = KalkulujString(Opis, LangMenager.Instance.GetLangString(_Item.WyswietlanyOpis), MaxWidth * SpawnScale);
            Tytol.text = LangMenager.Instance.GetLangString(_Item.WyswietlanaNazwa);

            if (Opis.text == string.Empty)
            {
            }
            //Inicjalizujemy Koniec
        }
        void Awake()
        {
            Pozycja = transform;

            Opis_tr = transform.Find("Opis");
            Opis = Opis_tr.gameObject.GetComponent<TextMesh>();
            Tytol_tr = transform.Find("Tytol");
            Tytol = Tytol_tr.gameObject.GetComponent<TextMesh>();
            Ikona_tr = transform.Find("Ikona");
            Ikona = Ikona_tr.gameObject.GetComponent<SpriteRenderer>();

            MyGUI = LevelGUI.Instance;
            GuiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();
        }
        // Use this for initialization
        void Start()
        {
            // Converts the screen point (Left, Top) to GUI-camera world space; only its y is used,
            // negated, with x fixed at 0.
            Left_Top = GuiCamera.ScreenToWorldPoint(new Vector3(Left, Top, 0f)); ;
            Left_Top.z = 0;

            //POZYCJA TOOLTIPA STAŁA USTALONA W ZMIENNYCH
            Pozycja.position = new Vector3(0f,-Left_Top.y,0f);
        }

        // Update is called once per frame
        void Update()
        {
            // With Tooltip set the timer never runs, so this component does not remove the panel
            // itself.
            if (!Tooltip)
            {
                CurrentTIme += Time.deltaTime;
                if (CurrentTIme > CzasTrwania)
                {
                    MyGUI.AktywnyKomunikatItemu = null;
                    ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
                }
            }
        }
    }
}
