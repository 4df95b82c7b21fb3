using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Sceny.Menu
{
	// Pojedynczy wiersz na liscie achievementow
	public class MenuAchievementItem : MonoBehaviour
	{
		public Image backGroundImage;				// Tlo
		public Image Icon;					// Obrazek achievementa
		public Text Tytol;					// Nazwa
		public Text Opis;					// Opis
		public Image AchievementUnrearned;			// Zaslona pokazujaca czy achievement jest zdobyty
		public Sprite DomyslnaIkona;				// Grafika domyslna, gdy achievement nie ma wlasnej ikony
		[System.NonSerialized][HideInInspector]
		public GameAchievement AchievementUzywany;		// Achievement wyswietlany w tym wierszu
		
		// Ustawia tytul
		public void UstawTytol(string _Text)
		{
			if(Tytol==null)return;
			Tytol.text=_Text;
		}
		// Ustawia wyglad wiersza wg. przypisanego achievementa
		public void UstawAchievement()
		{
			if(AchievementUzywany==null)
			{
				GameDebug.LogWarning("MenuAchievementItem: Achievement NULL!");
				return;
			}
			if(AchievementUzywany.Ikona==null)
			{
				Icon.sprite=DomyslnaIkona;
			}
			else
			{
				Icon.sprite=AchievementUzywany.Ikona;
			}
			Tytol.text=AchievementUzywany.GetTytol;
			Opis.text=AchievementUzywany.GetOpis;
			Color NowyKolor=AchievementUnrearned.color;
			if(AchievementUzywany.NauczonyGlobalny)
			{
				NowyKolor.a=0.0f;
			}
			else
			{
				NowyKolor.a=0.5f;
			}
			AchievementUnrearned.color=NowyKolor;
		}
		private void Start()
		{
		}
	}
	
	// Okno z lista achievementow w menu
	public class MenuAchievementVisible : MonoBehaviour
	{
		private static MenuAchievementVisible ObiectInstance=null;	// Singleton
		public Scrollbar PasekPrzewijania;				// Pasek przewijania listy
		public GameObject Content;						// Obiekt, w ktorym wyswietlane sa wiersze achievementow
		public GameObject ContentAchievement;			// Prefab wiersza, sluzy jako baza do kopiowania achievementu
		public GameObject Menu;							// Menu, do ktorego wraca sie z okna
		public GameObject MainObject;					// Glowny obiekt okna
		[System.NonSerialized][HideInInspector]
		private bool IsInitalized=false;
		private bool ZresetujPasek=false;
	 
		public static MenuAchievementVisible Instance 	// Dostep do instancji, w razie braku tworzona z zasobow
		{
			get
			{
				if (ObiectInstance == null)
				{
					ObiectInstance=FindObjectOfType<MenuAchievementVisible>();
					if (ObiectInstance == null) 
					{
						GameObject GUIAchievment=(GameObject)Resources.Load("Globalne/GUI_OknoAchievementow");
						ObiectInstance=ObjectPoolManager.CreatePooled(GUIAchievment,Vector3.zero,Quaternion.identity,
							EPoolOptions.DontUsePool).GetComponent<GUI_CanvasObject>().Obiekt.GetComponent<MenuAchievementVisible>();
						GUIAchievment.transform.name="GUI_OknoAchievementow";
					}
				}

				return ObiectInstance;
			}
		}
		
		// Usuwa wszystkie wiersze z listy
		private void UsunDzieciContentu()
		{
			List<MenuAchievementItem> Dzieci=new List<MenuAchievementItem>();
			Content.GetComponentsInChildren<MenuAchievementItem>(Dzieci);	// Zbiera dzieci tego komponentu
			
			for(int i=0;i<Dzieci.Count;i++)
			{
				ObjectPoolManager.DestroyPooled(Dzieci[i].gameObject,EPoolOptions.DontUsePool);
			}
		}
		
		// Dodanie pojedynczego itemu
		private void DodajDzieckoDoKontentu(int _id)
		{
			GameObject Dziecko=ObjectPoolManager.CreatePooled(ContentAchievement,Content.transform.position,Quaternion.identity,
				EPoolOptions.DontUsePool);
			RectTransform Transform=(RectTransform)Dziecko.transform;
			Dziecko.transform.SetParent(Content.transform);
			Transform.localScale=new Vector3(1,1,1);
			MenuAchievementItem AchievementItem=Dziecko.GetComponent<MenuAchievementItem>();
			AchievementItem.UstawTytol(_id.ToString());
		}
		
		// Tworzy nowy wiersz achievementa w liscie
		private MenuAchievementItem DodajNowyAchievement()
		{
			GameObject Dziecko=ObjectPoolManager.CreatePooled(ContentAchievement,Content.transform.position,Quaternion.identity,
			EPoolOptions.DontUsePool);
			RectTransform Transform=(RectTransform)Dziecko.transform;
			Dziecko.transform.SetParent(Content.transform);
			Transform.localScale=new Vector3(1,1,1);
			MenuAchievementItem AchievementItem=Dziecko.GetComponent<MenuAchievementItem>();

			return AchievementItem;
		}
		
		// Usuwa wiersze, pobiera z AchievementSystemu widoczne achievementy i tworzy dla nich liste
		private void UtworzListeAchievementow()
		{
			List<MenuAchievementItem> Dzieci=new List<MenuAchievementItem>();
			Content.GetComponentsInChildren<MenuAchievementItem>(Dzieci);
			for(int i=0;i<Dzieci.Count;i++)
			{
				ObjectPoolManager.DestroyPooled(Dzieci[i].gameObject,EPoolOptions.DontUsePool);
			}

			List<GameAchievement> Lista=new List<GameAchievement>();
			AchievementsSystem.Instance.PobierzAchievementyWidoczne(Lista);
			Lista.Sort(CompareRosnaco);
			for(int i=0;i<Lista.Count;i++)
			{				
				MenuAchievementItem Item=DodajNowyAchievement();
				Item.AchievementUzywany=Lista[i];
			}
		}

		// Porownuje achievementy rosnaco wg. numeru
		public int CompareRosnaco(GameAchievement a, GameAchievement b) 
		{  
			return a.Numer.CompareTo(b.Numer);  
		}
		
		// Odswiezenie wygladu
		private void OdswierzAchievementy()
		{
			List<MenuAchievementItem> Dzieci=new List<MenuAchievementItem>();
			Content.GetComponentsInChildren<MenuAchievementItem>(Dzieci);
			
			for(int i=0;i<Dzieci.Count;i++)
			{
				MenuAchievementItem Item=Dzieci[i].gameObject.GetComponent<MenuAchievementItem>();
				Item.UstawAchievement();
			}
		}

		public void Event_OnOptionBackClick()
		{
			AktywujSekcje(MainObject,false);
			AktywujSekcje(Menu,true);

			GameSounds.PlayGlobalSound2D("gui_okno_close");
		}
		
		// Aktywuje lub ukrywa obiekt
		private void AktywujSekcje(GameObject _Ob,bool _Parametr)
		{
			if(_Ob==null)return;

			_Ob.SetActive(_Parametr);
		}

		// Przy pokazaniu okna odswieza liste i przewija ja na poczatek
		private void OnEnable()
		{
			OdswierzAchievementy();
			ZresetujPasek=true;
		}
		
		private void Awake()
		{
			UtworzListeAchievementow();
		}
		
		private void Update()
		{
			if(ZresetujPasek==true)
			{
				PasekPrzewijania.value=1.0f;
				ZresetujPasek=false;
			}
		}
	}
	
	// Okno potwierdzenia nowej rozdzielczosci, po uplywie czasu przywraca poprzednie ustawienia video
	public class MenuRezSave : MonoBehaviour
	{
		public float CzasDzialania=10.0f;	// Czas wyswietlania okna
		
		public Text Counter;			// Licznik pozostalego czasu
		
		// Parametry klasowe
		private float CurrentTime=0.0f;
		private Resolution OldResolution;
		private int OldVsync;
		private bool OldWindowed;
		
		// Zapamietuje poprzednie ustawienia video
		public void SetOldVideoSettings(Resolution _Rez,int _Vsync,bool _Windowed)
		{
			OldResolution=_Rez;
			OldVsync=_Vsync;
			OldWindowed=_Windowed;
		}
		
		// Gdy okno staje sie aktywne, odliczanie zaczyna sie od nowa
		private void OnEnable()
		{
			CurrentTime=CzasDzialania;
		}
		
		private void Start()
		{
			CurrentTime=CzasDzialania;
		}
		
		// Gdy czas dojdzie do 0, przywraca poprzednie ustawienia
		private void Update()
		{
			CurrentTime-=Time.deltaTime;
			if(CurrentTime<=0.0f)
			{
				CurrentTime=0.0f;
				EventOnNo();
			}
			
			if(Counter!=null)
			{
				int Czas=(int)CurrentTime;
				Counter.text=Czas.ToString();
			}
		}
		
		// Akceptacja nowych ustawien
		public void Event_OnYes()
		{
			this.gameObject.SetActive(false);
		}
		
		// Odrzucenie nowych ustawien, przywraca poprzednia rozdzielczosc
		public void EventOnNo()
		{
			if(OldResolution.width!=0 && OldResolution.height!=0)
			{
				GameSettingsObiect.Instance.SetResolution(OldResolution.width,OldResolution.height,OldWindowed,OldVsync);
			}
			this.gameObject.SetActive(false);
		}
	}
}
