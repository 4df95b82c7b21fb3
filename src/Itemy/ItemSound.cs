/*
 * Serializable entry linking an item kind or item key to an audio clip.
 */
using UnityEngine;

[System.Serializable]
public class ItemSound
{
    public ERodzajItemu RozajItemu = ERodzajItemu.Niezidentyfikowany;    
    public string KluczItemu = string.Empty;
    public AudioClip Klip;
    public bool UzyjKlucza;
}
