/*
 * Plays background music through one AudioSource, which a persistent manager object creates from
 * the Audio/MusicCue prefab and parents to itself. Volume is kept as an integer 0..100. It is read
 * from PlayerPrefs in Awake, clamped and forwarded to GameSettingsObiect when set, and mapped to
 * the source's 0..1 volume. PlayMusic switches clips only when the name differs, so repeated calls
 * with the current track don't restart it.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {

    
    public const string MENAGER_NAME = "GameMusicManager";
    public const string MUSIC_PREFAB_PATCH = "Audio/MusicCue";
    /// <summary>
    /// Przechowuje instancje obiektu
    /// </summary>
    private static GameMusic ObiectInstance;

    public const int MaxVolume = 100;
    private int volume = MaxVolume;
    private GameObject MusicCue;
    private AudioSource PlayedMusic;
    public static GameMusic Instance
    {
        get
        {
            //Jesli obiekt nie jest jeszcze ustawiony wyszukaj go w hirarhci
            if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(GameMusic)) as GameMusic;
                if (ObiectInstance == null)
                {
                    GameObject menager = new GameObject(MENAGER_NAME);
                    ObiectInstance = menager.AddComponent<GameMusic>();
                }
            }
            return ObiectInstance;
        }
    }

    public static int Volume
    {
        get { return Instance.volume; }
        // Values outside 0..MaxVolume are clamped (150 stores 100, -5 stores 0) before being
        // stored, passed on to GameSettingsObiect and applied to the playing source.
        set
        {
            int v = value;
            if(v > MaxVolume)
            {
                v = MaxVolume;
            }

            if(v < 0)
            {
                v = 0;
            }
            Instance.volume = v;
            GameSettingsObiect.Instance.UstawPoziomGlosnosci("MusicVolume", v);
            Instance.PlayedMusic.volume = CalculateVolume(); 
        }
    }


    private static float CalculateVolume()
    {
        // Reduces to Volume / 100 with float division, so 75 gives 0.75; the clamp keeps the
        // result in the 0..1 range that AudioSource.volume uses.
        float i = 1f - (1f - (Volume / 100.0f));
        if (i > 1f)
        {
            i = 1f;
        }
        if(i < 0)
        {
            i = 0f;
        }
        return i;
    }

    public static void PlayMusic(AudioClip _Clip)
    {
        if(_Clip == null)
        {
            return;
        }
        if(Instance.PlayedMusic.clip != null)
        { 
            // Clips are compared by name, so a different clip object with the same name leaves the
            // current track playing. A spatialBlend of 0 makes the source play as 2D sound,
            // independent of its position.
            if (Instance.PlayedMusic.clip.name != _Clip.name)
            {
                if (Instance.PlayedMusic.isPlaying)
                {
                    Instance.PlayedMusic.Stop();
                }
                Instance.PlayedMusic.clip = _Clip;
                Instance.PlayedMusic.volume = CalculateVolume();
                Instance.PlayedMusic.spatialBlend = 0;
                Instance.PlayedMusic.Play();
            }
        }
        else
        {
            Instance.PlayedMusic.clip = _Clip;
            Instance.PlayedMusic.volume = CalculateVolume();
            Instance.PlayedMusic.spatialBlend = 0;
            Instance.PlayedMusic.Play();
        }
    }

    public static void StopMusic()
    {
        Instance.PlayedMusic.Stop();
        // Clearing the clip lets the next PlayMusic with the same clip start it again instead of
        // being skipped by the name check.
        Instance.PlayedMusic.clip = null;
    }

    private void LoadMusicPrfab()
    {
        MusicCue = Resources.Load<GameObject>(MUSIC_PREFAB_PATCH);
        if (MusicCue == null)
        {
            GameDebug.ThrowException("Nie moge zaladowac MusicCue: sciezka:\n Audio/MusicCue");
        }
        if(PlayedMusic == null)
        {
            GameObject s = ObjectPoolManager.CreatePooled(Instance.MusicCue, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool);
            PlayedMusic = s.GetComponent<AudioSource>();
            PlayedMusic.name = Instance.MusicCue.name;
            PlayedMusic.transform.parent = transform;
        }   
    }

    void Awake()
    {
        // The stored volume is read before the AudioSource exists and bypasses the Volume setter,
        // so it reaches the source only through CalculateVolume when PlayMusic runs.
        volume = PlayerPrefs.GetInt(GameSettingsObiect.ST_MUSIC_VOLUME, volume);
        LoadMusicPrfab();
        DontDestroyOnLoad(this.gameObject);
    }
	
}
