/*
 * Singleton sound player. It plays one-shot clips by spawning pooled copies of the Audio/SoundCue
 * prefab, setting clip, volume and 2D or 3D blend, and handing each copy back to the pool with the
 * clip length as delay. Instance finds a component or adds one to a new GameSoundsManager object,
 * and Awake then loads the stored volume and the prefab. Volume is clamped to 0..100 and saved
 * through GameSettingsObiect. Delayed sounds wait in DelaySounds until Update plays them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSounds : MonoBehaviour 
{
    //Constans
    public const string MENAGER_NAME = "GameSoundsManager";
    public const string SOUND_PREFAB_PATCH = "Audio/SoundCue";
    public const int MaxVolume = 100;

    //Fields
    static GameSounds ObiectInstance;
    [System.NonSerialized]
    GameObject SoundCue = null;//Prefab
    /// <summary>
    /// Replaced in Awake by the stored SoundVolume, which is read without clamping.
    /// </summary>
    int volume = 100;//Szyblkie powalone na tej wartosci:100, dodatkowo zmiana absolutna w skali 100% -100%

    public List<SoundDelayCue> DelaySounds = new List<SoundDelayCue>();

	//---------------------------------------------------------------------------------------
	public static GameSounds Instance
    {
		get
        {
         	if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(GameSounds)) as GameSounds;
                if (ObiectInstance == null)
                {
                    GameObject Menager = new GameObject(GameSounds.MENAGER_NAME);
                    // AddComponent runs Awake at once, so SoundCue is loaded before any play
                    // method uses it.
                    ObiectInstance = Menager.AddComponent<GameSounds>();                
                }
            }
			return ObiectInstance;
		}
	}
    //--------------------------
    public static int Volume
    {
        get { return GameSounds.Instance.volume; }
        set 
        {
            int newValue = value;

            // Clamped to 0..MaxVolume, so 130 becomes 100; the literal key matches
            // ST_SOUND_VOLUME.
            if (newValue > GameSounds.MaxVolume)
                newValue = GameSounds.MaxVolume;

            if (newValue < 0)
                newValue = 0;

            GameSounds.Instance.volume = newValue;

            GameSettingsObiect.Instance.UstawPoziomGlosnosci("SoundVolume", newValue);
        }
    }
    //---------------------------------------
    public static void PlayGlobalSound2D(string _Klucz)
    {
        AudioClip clip = DzwiekiGlobalne.GetSound(_Klucz);

        if (clip == null)
            return;

        // A 2D sound is placed at the main camera, which must exist or this line throws.
        Vector3 pos = Camera.main.transform.position;
        GameObject Instancja = ObjectPoolManager.CreatePooled(GameSounds.Instance.SoundCue, pos, Quaternion.identity, EPoolOptions.UsePool);
        AudioSource source = Instancja.GetComponent<AudioSource>();
        source.clip = clip;
        source.volume = CalculateVolume();
        source.spatialBlend = 0; //2D
        source.Play();
        // The pooled instance is released after the clip's length in seconds.
        ObjectPoolManager.DestroyPooled(Instancja, clip.length, EPoolOptions.UsePool);
    }
    //---------------------------------------
    public static void PlaySoundDelay(AudioClip _Clip, Vector3 _Position, float _Delay)
    {
        if (_Clip == null)
            return;

        SoundDelayCue cue = new SoundDelayCue(_Clip, _Position, _Delay);
        GameSounds.Instance.DelaySounds.Add(cue);
    }
    //---------------------------------------
    public static void PlaySound(AudioClip _Clip, Vector3 _Position, bool _DwaD = false)
	{
		if (_Clip == null)
			return;
		
		// x and y come from the caller, while z is fixed at -9.5 for every positional sound.
		Vector3 pos = new Vector3(_Position.x, _Position.y, -9.5f);
		GameObject Instancja = ObjectPoolManager.CreatePooled(GameSounds.Instance.SoundCue, pos, Quaternion.identity, EPoolOptions.UsePool);
        AudioSource source = Instancja.GetComponent<AudioSource>();
        source.clip = _Clip;
        source.volume = CalculateVolume();
        source.spatialBlend = 1f; //3D
        // With _DwaD the blend goes back to 2D, so position no longer affects loudness.
        if (_DwaD)
            source.spatialBlend = 0; //2D

        source.Play();
		ObjectPoolManager.DestroyPooled(Instancja, _Clip.length, EPoolOptions.UsePool);
    }
    //------------------
    public static void PlaySound(AudioClip[] _Clip, Vector3 _Position, bool _DwaD = false)
    {
        if (_Clip == null)
            return;

        if (_Clip.Length == 0)
            return;

        // Uniform random pick; the chosen clip goes through the single-clip overload, so a null
        // element just returns.
        int licznik = Random.Range(0, _Clip.Length);
        AudioClip klip = _Clip[licznik];

        PlaySound(klip, _Position, _DwaD);
    }
    //--------------------
    public static void PlaySound(AudioClip[] _Clip, Vector3 _Position, float _Szansa)
    {
        if (_Clip == null)
            return;

        if (_Clip.Length == 0)
            return;

        int licznik = Random.Range(0, _Clip.Length);
        AudioClip klip = _Clip[licznik];

        PlaySound(klip, _Position, _Szansa);
    }
    //---------------------
    public static void PlaySound(AudioClip _Clip, Vector3 _Position, float _Szansa)
    {
        if (_Clip == null)
            return;

        // The sound plays only when GameHelper.SzansaProcentowa returns true for _Szansa;
        // otherwise nothing is spawned.
        bool chance = GameHelper.SzansaProcentowa(_Szansa);

        if (!chance)
            return;

        Vector3 pos = new Vector3(_Position.x, _Position.y, -9.5f);

        GameObject Instancja = ObjectPoolManager.CreatePooled(GameSounds.Instance.SoundCue, pos, Quaternion.identity, EPoolOptions.UsePool);

        AudioSource source = Instancja.GetComponent<AudioSource>();
        source.clip = _Clip;
        source.volume = CalculateVolume();
        // This chance overload always plays in 3D, with no 2D option.
        source.spatialBlend = 1f;//3D;
        source.Play();
        ObjectPoolManager.DestroyPooled(Instancja, _Clip.length, EPoolOptions.UsePool);
    }
    //---------------------------------
    public static float CalculateVolume()
    {
        // Reduces to Volume/100, so 50 gives 0.5; the clamps matter when an unclamped stored value
        // such as 150 gives 1.5, which is cut to 1.
        float newVol = 1f - (1.00f - ((float)GameSounds.Volume / 100f));

        if (newVol > 1f)
            newVol = 1f;

        if (newVol < 0f)
            newVol = 0f;

        return newVol;
    }
    //---------------------------------------
    void LoadSoundPrfab()
    {
        SoundCue = Resources.Load<GameObject>(GameSounds.SOUND_PREFAB_PATCH);

        if (SoundCue == null)
        {
            // A missing prefab stops loading here, because every play method spawns this prefab.
            GameDebug.ThrowException("Nie moge zaladowac SoundCue: sciezka:\n Audio/SoundCue");           
        }
    }
    //---------------------------------
	void Awake() 
    {
        volume = PlayerPrefs.GetInt(GameSettingsObiect.ST_SOUND_VOLUME, volume);
        LoadSoundPrfab();

        if (DelaySounds == null)
            DelaySounds = new List<SoundDelayCue>();
	}
	//-----------------------------------------
	void Update()
	{
        if (DelaySounds.Count == 0)
            return;

        for (int i = 0; i < DelaySounds.Count; i++)
        {
            SoundDelayCue cue = DelaySounds[i];
            // Each queued cue's timer grows by frame time; a 0.5 s delay at 60 frames per second
            // plays after about 30 frames.
            cue.CurrentTime += Time.deltaTime;

            if (cue.CurrentTime >= cue.DelayTime)
            {
                // Delayed sounds always play in 3D at their stored position.
                PlaySound(cue.Klip, cue.Pozycja, false);
                DelaySounds.RemoveAt(i);
                // Stepping back after RemoveAt keeps the next entry, which moved into slot i, from
                // being skipped.
                i--;
            }
        }
	}
}
