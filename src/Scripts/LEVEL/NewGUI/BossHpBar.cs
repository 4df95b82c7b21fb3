/*
 * Boss health bar, drawn with world-space sprites. Awake finds the child objects "Nazwa" and
 * "HPBar" and the object "GuiCamera" by name. Inicjalizuj must come after Awake, since it writes
 * the name text. Start places the bar from a screen point. Each frame, Update scales the bar's x
 * by current over max HP, so UpdateHp calls show on the next frame.
 */
using UnityEngine;

using Enemies;


namespace LevelGui
{
    public class BossHpBar : MonoBehaviour 
	{

        public float Left;
        public float Top = 20f;



        private Camera GuiCamera;
        private Transform Pozycja;
        private LevelGUI MyGUI;
        private TextMesh Nazwa;
        private Transform Nazwa_tr;
        private Transform PasekHp_tr;
        private SpriteRenderer PasekHP;
        private Vector3 Left_Top = Vector3.zero;

        private int MaxHp;
        private int CurrentHp;





        public void Inicjalizuj(string _Nazwa, int _MaxHp, int _CurrentHp)
        {
            Nazwa.text = _Nazwa;
            MaxHp = _MaxHp;
            CurrentHp = _CurrentHp;
        }


        /// <summary>
        /// Negative HP is clamped to 0, so the bar never gets a negative scale.
        /// </summary>
        public void UpdateHp(int _CurrentHp)
        {
            CurrentHp = _CurrentHp;
            if (CurrentHp < 0)
                CurrentHp = 0;
        }



        void UpdatePasekZycia()
        {
            int h = CurrentHp;
            int MHP = MaxHp;

            // The ratio of current to maximum HP; for example, 250 of 1000 gives 0.25.
            float q = (float)(h) / (float)(MHP);

            Vector3 LocalScale = new Vector3(q, 1f, 1f);

            // Only the x scale changes, so the bar shrinks along its width toward its pivot.
            PasekHp_tr.localScale = LocalScale;
        }

   
        void Awake()
        {
            Pozycja = transform;
            Nazwa_tr = transform.Find("Nazwa");
            Nazwa = Nazwa_tr.gameObject.GetComponent<TextMesh>();
            PasekHp_tr = transform.Find("HPBar");
            PasekHP = PasekHp_tr.gameObject.GetComponent<SpriteRenderer>();

            // Pobieramy menager levelGUI 
            MyGUI = LevelGUI.Instance;

            // Pobieramy kamere trsnech GUI 
            GuiCamera = GameObject.Find("GuiCamera").GetComponent<Camera>();



        } // void Awake ()






        // Use this for initialization
        void Start () 
		{
            // Pobierami polozenie gorny lewy rgor
            Left_Top = GuiCamera.ScreenToWorldPoint(new Vector3(Left, Top, 0f));
            Left_Top.z = 0f;

            // The bar is placed at x 0, with y set to the negated y of the converted point. Left
            // only affects the conversion; its x result is not used.
            Pozycja.position = new Vector3(0f,-Left_Top.y, 0f);


		}
	
	
	
	


	
        void Update()
        {
      
            UpdatePasekZycia();
        }


	
	
    } // public class BossHpBar : MonoBehaviour
}
//        LevelGui
