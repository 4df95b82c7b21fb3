/*
 * Inspector-set description of one debuff: the statistic it changes and its icon effect. The
 * source object is set at runtime and never serialized.
 */
using UnityEngine;
using Itemy;
using Specjalne;
using System;

[Serializable]
public class TypDebufu
{
    [Tooltip("Opis statystyki - ngdzie nie wykorzystywany")]
    public string Opis;
    [Tooltip("Typ statystyki bedacej debufem")]
    public TypStatystyki Statystyka;

    [Tooltip("Efekt dla tej statystyki")]
    public ParticleEffectBuffController Effect;

    [NonSerialized]
    public GameObject ObiektZucajacyDebufa;
}
