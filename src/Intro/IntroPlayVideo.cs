using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

// Klasa reprezentujaca napisy w filmie
[Serializable]
public class IntroSubtitles
{
    public float StartTime = 0.0f; // Czas rozpoczecia napisu
    public float EndTime = 0.0f; // Czas zakonczenia napisu
    public bool EnableDuration = false; // Flaga okreslajaca czy napis ma wyswietlac sie przez okreslony czas
    public float Duration = 0.0f; // Dlugosc wyswietlania napisu

    public string Key = string.Empty; // Klucz napisu pobierany w jezyku

    // Parametry niepubliczne
    [NonSerialized][HideInInspector] public string Subtitle = string.Empty; // Napis odczytany z klucza

    // Ladowanie tresci napisu
    public void LoadSubtitles()
    {
        Subtitle = LangMenager.Instance.GetLangString(Key);
    }

    // Sprawdza czy wskazany czas lezy w granicach napisu
    public bool IsVisible(float _Time)
    {
        float st = StartTime;
        float et = EndTime;

        if (EnableDuration == true)
        {
            et = st + Duration;
        }

        if (_Time >= st && _Time <= et)
        {
            return true;
        }

        return false;
    }
}

// Kontroluje odtwarzanie filmiku na scenie
public class IntroPlayVideo : MonoBehaviour
{
    public UnityEngine.UI.Text GuiText;
    public string NextScene = "Menu";		// Scena wczytywana po filmie
	public float TimeDelay=0;			// Opoznienie wyswietlania tekstu
	public MovieTexture Video=null;		// Sekwencja video, ktora powinna byc odgrywana
	
    public List<IntroSubtitles> Napisy = new List<IntroSubtitles>();

	// Klasowe parametry prywatne
	private float CurrentTime=0;
	private Color GuiTextColor;				// Parametry koloru napisu
	private Camera MainCamera=null;
	private int Vsync=0;


	// Dopasowuje rozmiar obiektu do ekranu
	private void CalculateSize()
	{
		float ScreenHeight=MainCamera.orthographicSize*2.0f;
		float ScreenWidth=ScreenHeight*Screen.width/Screen.height;
		transform.localScale=new Vector3(ScreenWidth,ScreenHeight,1);
	}
	
	// Odtworz film
	private void Play()
	{
		Renderer Render=GetComponent<Renderer>();
		AudioSource Audio=GetComponent<AudioSource>();
		Render.material.mainTexture=Video;

		if(Video.isPlaying)
		{
			Video.Stop();
			Audio.Stop();
		}
		else
		{
			Video.Play();
			Audio.clip=Video.audioClip;
			Audio.Play();
		}
	}

    // Uaktualnia napis w zaleznosci od czasu
    private void UpdateNapisow()
    {
		CurrentTime+=Time.deltaTime;
		
        IntroSubtitles Wybrany=null;

        for(int i=0;i<Napisy.Count;i++)
        {
            IntroSubtitles Element=Napisy[i];
            if(Element.IsVisible(CurrentTime))
            {
                Wybrany=Element;
                break;
            }
        }

        if(Wybrany!=null)
        {
            GuiText.text=Wybrany.Subtitle;
        }
        else
        {
            GuiText.text=string.Empty;
        }
    }
	
	// Inicjalizacja kodu
	private void Initialize()
	{
		CurrentTime=0.0f;
		CurrentTime+=TimeDelay;

		GuiTextColor=GuiText.color;

        for(int i=0;i<Napisy.Count;i++)
        {
            IntroSubtitles Element=Napisy[i];
            Element.LoadSubtitles();
        }
	}
	
	// Use this for initialization
	void Start()
	{
		MainCamera=Camera.main;
		Initialize();
		if(!Application.isEditor)
		{
			Vsync=QualitySettings.vSyncCount;
		}

		GameMusic.StopMusic();
		GameAmbience.StopAmbience();
		Play();
	}

	// Update is called once per frame
	void Update()
	{
		UpdateNapisow();

		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			if(Video.isPlaying)
			{
				Video.Stop();

				AudioSource Audio=GetComponent<AudioSource>();
				Audio.Stop();
			}

			Application.LoadLevel(NextScene);
		}
		
		if(!Video.isPlaying)
		{
			AudioSource Audio=GetComponent<AudioSource>();
			if(Audio.isPlaying)
			{
				Audio.Stop();
			}

			Application.LoadLevel(NextScene);
		}
	}
}
