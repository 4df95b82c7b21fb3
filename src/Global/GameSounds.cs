using UnityEngine;

/// <summary>
/// Trzyma dane o dzwieku... Dzieki temu dzwiek moe bytlac okreslona ilosc czasu a podsuem moga mu ustawiac czas trwania
/// etc
/// </summary>
public class SoundDelayCue
{
    /// <summary>
    /// Sklonowany klip
    /// </summary>
    public AudioClip Klip;
    /// <summary>
    /// Pozycja na ktorej ma byc dzwiek
    /// </summary>
    public Vector3 Pozycja;
    /// <summary>
    /// Czas delayu
    /// </summary>
    public float DelayTime;
    /// <summary>
    /// AKtualny czas
    /// </summary>
    public float CurrentTime;

    /// <summary>
    /// CurrentTime starts at zero, so the full DelayTime remains when the cue is created.
    /// </summary>
    public SoundDelayCue(AudioClip _Klip, Vector3 _Pozycja, float _Delay)
    {
        CurrentTime = 0;
        Klip = _Klip;
        Pozycja = _Pozycja;
        DelayTime = _Delay;
    }
}
