using UnityEngine;
using UnityEngine.UI;

namespace GameGUI
{
	// Komponent obslugujacy przejscie z ekranu wczytywania do poziomu, w ktory gracz chcial wejsc
	public class GUILevelLoadingControler : MonoBehaviour
	{
		public Text PoleLoading;			// GUI Napisu wskazujacego na poziom wczytywania
		public SpriteRenderer BgWczytywania;	// Tlo ekranu wczytywania
		
		public Sprite Level_1;
		public Sprite Level_2;
		public Sprite Level_3;
		public Sprite Level_4;
		public Sprite Level_5;
		
		// Private class parameters
		private float CurrentTime=0.0f;
		private ERodzajPoziomu PoziomWczytywany=ERodzajPoziomu.Poziom_1;	// Currently loaded level
		private bool IsLoading=false;
		
		private float LoadingTime=1.0f;
		
		// Pierwszy poziom rozpoczyna nowa gre, kazdy inny resetuje tylko achievementy poziomu
		private void SetLevelParametrs()
		{
			if(PoziomWczytywany==ERodzajPoziomu.Poziom_1)
			{
				AchievementsSystem.Instance.ResetAchievementyGry();
				AchievementsSystem.Instance.ResetAchievementyPoziomu();
				TalentsMenager.Instance.Reset();
				PlayerProfile.Instance.Reset();
			}
			else
			{
				AchievementsSystem.Instance.ResetAchievementyPoziomu();
			}
		}

		// Ladowanie obecnej sceny, wg. wskazania ze zmiennej stanu
		private void LoadScene()
		{
			switch(PoziomWczytywany)
			{
				case ERodzajPoziomu.Poziom_1:
					Application.LoadLevel("ScenaTestowa");
					break;
					
				case ERodzajPoziomu.Poziom_2:
					Application.LoadLevel("Podziemia");
					break;
					
				case ERodzajPoziomu.Poziom_3:
					Application.LoadLevel("Level_2");
					break;
					
				case ERodzajPoziomu.Poziom_4:
					Application.LoadLevel("Pustkowia");
					break;
					
				case ERodzajPoziomu.Poziom_5:
					Application.LoadLevel("Cmentarz");
					break;
					
				default:
					Application.LoadLevel("ScenaTestowa");
					break;
			}
			
			IsLoading=true;
		}

		private void Awake()
		{
			switch(GameSettings.PoziomDoWczytania)
			{
				case ERodzajPoziomu.Poziom_1:
					BgWczytywania.sprite=Level_1;
					break;
					
				case ERodzajPoziomu.Poziom_2:
					BgWczytywania.sprite=Level_2;
					break;
					
				case ERodzajPoziomu.Poziom_3:
					BgWczytywania.sprite=Level_3;
					break;
					
				case ERodzajPoziomu.Poziom_4:
					BgWczytywania.sprite=Level_4;
					break;
					
				case ERodzajPoziomu.Poziom_5:
					BgWczytywania.sprite=Level_5;
					break;
					
				default:
					BgWczytywania.sprite=Level_1;
					break;
			}
		}

		// Inicjalzacja danych dotyczaca ladowania poziomu
		void Start()
		{
			CurrentTime=0.0f;
			PoziomWczytywany=GameSettings.PoziomDoWczytania;
			
			SetLevelParametrs();
			PoleLoading.gameObject.SetActive(false);
			IsLoading=false;
		}
		
		// Po uplywie czasu ladowania zaczyna wczytywac poziom
		void Update()
		{
			CurrentTime+=Time.deltaTime;
			if(CurrentTime>=LoadingTime)
			{
				PoleLoading.gameObject.SetActive(true);
				
				if(!IsLoading)
				{
					LoadScene();
				}
			}
		}
	}
}
