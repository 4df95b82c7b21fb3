/*
 * Sound entry found by Klucz that returns its fixed clip, or a random clip from LosoweDziweki when
 * random mode is on and that list is not empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DzwiekGlobalnyCue
{
    public string Klucz = null;
    public AudioClip Dzwiek = null;
    [Tooltip("TRUE - dzwiek bedzie losowany z listy dzwiekow ")]
    public bool RandomEnable = false;
    public List<AudioClip> LosoweDziweki = new List<AudioClip>();

    public AudioClip GetSound()
    {
        if (!RandomEnable)
            return Dzwiek;

        if (LosoweDziweki.Count == 0)
            return Dzwiek;

        // The integer Range excludes its upper bound, so the result is 0..Count-1.
        int licznik = UnityEngine.Random.Range(0, LosoweDziweki.Count);

        return LosoweDziweki[licznik];
    }
}
