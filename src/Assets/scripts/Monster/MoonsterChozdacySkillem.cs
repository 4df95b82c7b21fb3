using UnityEngine;

/// <summary>
/// Klasa uzywana przez potwory klasy bossow. Przechowuje informacje o uzyciu skilli przez potwory.
/// </summary>
[System.Serializable]
public class MonsterChozdacySkil
{
    public EPotworSkilUse Uzycie; // okresla, jak bardzo ten skill jest wazny (kiedy uzywamy skilla)
    public int Waga = 10; // calkowita waga skilla - w jakim procencie nasze team potwor szansy bedzie mial na deploy skilla
	
	public float Obrazenia = 100;
	
	public GameObject Spawner; // prefab / spawner bedacy glownym * skillem
	
	public AudioClip DzwiekAtaku; // dzwiek ataku skilla
}
