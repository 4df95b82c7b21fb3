/*
 * Inspector data for one monster attack: what to spawn, how and when it is used, its sound and
 * Waga, and its base damage values. Spawning code such as Jajko scales these by difficulty and
 * clamps them to at least 1.
 */
using System;
using UnityEngine;

//**********************************************************
[Serializable]
public class MonsterSkil
{
    public EPotworSkilUse Uzycie = EPotworSkilUse.UzyjNaCelowniku;
    public GameObject Spawner;
    public EPotworTypAtaku TypAtaku = EPotworTypAtaku.PociskZwykly;
    public ERodzajAtakuPotwora RodzajAtaku = ERodzajAtakuPotwora.Pojedynczy;

    public AudioClip DzwiekAtaku;
    public int Waga = 10;
    public float Obrazenia = 100f;
    public float ObrazeniaMinimalne = 100f;
}
