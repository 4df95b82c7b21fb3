/*
 * Plays ambience clips as 2D sounds on instances of a prefab loaded from Resources, parented under
 * a lazily created singleton. Every started source is kept in PlayedAmbience, so changing the
 * static Volume, which is clamped to 0..100 and stored through GameSettingsObiect, rescales all of
 * them, and StopAmbience can halt them together.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAmbience : MonoBehaviour
{
	public const string MENAGER_NAME="GameAmbienceManager";
	public const string AMBIENCE_PREFAB_PATCH="Audio/AmbienceCue";
	public const int MaxVolume=100;
	
	private GameObject AmbienceCue;
	private static GameAmbience ObiectInstance;
	/// <summary>
	/// Percentage 0..100, overwritten in Awake with the value saved in PlayerPrefs.
	/// </summary>
	private int volume=100;
	
	/// <summary>
	/// Every source started by PlayAmbience is added here, so Volume and StopAmbience can reach
	/// them.
	/// </summary>
	private List<AudioSource> PlayedAmbience= new List<AudioSource>();

	//Singleton
	public static GameAmbience  Instance
	{
		get
		{
			if(ObiectInstance==null)
			{
				ObiectInstance= FindObjectOfType < GameAmbience > () as GameAmbience ;
				if(ObiectInstance==null)
				{
					// With no instance in the scene, a new empty object is created and given this
					// component, whose Awake loads the prefab.
					GameObject ContainerObiekt= new GameObject(MENAGER_NAME);
					ObiectInstance = ContainerObiekt.AddComponent<GameAmbience>();
				}
			}
			return ObiectInstance;
		}
	}

	//Glosniosc efektow
	public static int Volume
	{
		get
		{
			return Instance.volume;
		}
		set
		{
			int vol = value;
			// Clamped to 0..100, e.g. 150 becomes 100; the value is then stored and applied to all
			// tracked sources.
			if (vol > MaxVolume)
				vol = MaxVolume;
			if (vol < 0)
				vol = 0;
			
			Instance.volume = vol;
			GameSettingsObiect.Instance.UstawPoziomGlosnosci("AmbienceVolume",vol);
			
			for(int i=0;i<Instance.PlayedAmbience.Count;i++)
			{
				Instance.PlayedAmbience[i].volume=CalculateVolume();
			}
		}
	}
	
	private static float CalculateVolume()
	{
		// Reduces to Volume/100, e.g. 50 gives 0.5, clamped to 0..1.
		float Wynik=1-(1-Volume/100f);
		if (Wynik > 1)
			Wynik = 1;
		if (Wynik < 0)
			Wynik = 0;
		
		return Wynik;
	}

	//Odtwarza efekt, zwraca uchwyt do efektu.
	public static AudioSource PlayAmbience(AudioClip _Clip)
	{
		if (_Clip == null)
			return null;
		
		AudioSource source = Instance.GetNextAmbience ();
		source.clip = _Clip;
		source.volume = CalculateVolume ();
		
		// Zero spatial blend plays the clip as 2D, so its loudness does not depend on position.
		source.spatialBlend = 0;
		source.Play ();

		Instance.PlayedAmbience.Add (source);

		return source;
	}

	//odtwarza dzwiek z tablicy
	public static AudioSource PlayAmbience(AudioClip[] _Clip)
	{
		if (_Clip == null)
			return null;
		
		if(_Clip.Length==0)
			return null;
		
		// Integer Random.Range excludes the upper bound, so a three-clip array picks index 0, 1 or
		// 2.
		int random = Random.Range (0, _Clip.Length);
		
		return PlayAmbience (_Clip [random]);
	}
	
	public static void StopAmbience()
	{
		for(int i=0;i<Instance.PlayedAmbience.Count;i++)
		{
			Instance.PlayedAmbience[i].Stop();
		}
	}

	//Szuka weolne obiektu do odtwarzania dzwieku
	//Wyciaga dzwiekowca z prefaba i nadaje mu nazwe prefaba
	public AudioSource GetNextAmbience()
	{
		// Each call creates a new instance of the prefab outside the pool, named after the prefab
		// and parented under the manager.
		AudioSource source= ObjectPoolManager.CreatePooled (Instance.AmbienceCue, Vector3.zero, Quaternion.identity,EPoolOptions.DontUsePool).GetComponent<AudioSource>();
		source.name = Instance.AmbienceCue.name;
		
		source.transform.parent = this.transform;
		
		return source;
	}

	//Wczytuje prefab dzwieku
	private void LoadAmbiencePrfab()
	{
		AmbienceCue= Resources.Load<GameObject> (AMBIENCE_PREFAB_PATCH);
		if(AmbienceCue==null)
		{
			GameDebug.ThrowException("Nie moge zaladowac AmbienceCue: sciezka:\n "+AMBIENCE_PREFAB_PATCH);
		}
	}
	
	// Use this for initialization
	void Awake ()
	{
		// The saved volume wins over the default 100 when present.
		volume = PlayerPrefs.GetInt (GameSettingsObiect.ST_AMBIENCE_VOLUME, volume);
		LoadAmbiencePrfab();
	}
}
