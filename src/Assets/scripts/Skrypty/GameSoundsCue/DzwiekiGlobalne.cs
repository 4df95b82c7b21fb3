/*
 * Singleton registry that maps string keys to DzwiekGlobalnyCue entries set in the inspector list.
 * Instance finds a component in the scene or spawns the Globalne/DzwiekiGlobalne prefab, then
 * Inicjalizuj copies the list into the dictionary. The static GetSound looks up a key and returns
 * a clip, or null with a warning.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DzwiekiGlobalne : MonoBehaviour 
{
    static DzwiekiGlobalne ObiectInstance;
    public List<DzwiekGlobalnyCue> ListaDzwiekow = new List<DzwiekGlobalnyCue>();
    [NonSerialized]
    public Dictionary<string, DzwiekGlobalnyCue> Dzwieki = new Dictionary<string,DzwiekGlobalnyCue>();

	//[-----------------------------------------------]
	public static DzwiekiGlobalne Instance
    {
		get
        {
         	if (ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType(typeof(DzwiekiGlobalne)) as DzwiekiGlobalne;
                if (ObiectInstance == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("Globalne/DzwiekiGlobalne");
                    ObiectInstance = ObjectPoolManager.CreatePooled(prefab, Vector3.zero, Quaternion.identity, EPoolOptions.DontUsePool).GetComponent<DzwiekiGlobalne>();
                    ObiectInstance.transform.name = "DzwiekiGlobalne";

                }
                ObiectInstance.Inicjalizuj();
            }
			return ObiectInstance;
		}
	}
    #region Static
    //-----------------------------------
    public static AudioClip GetSound(string _Klucz)
    {
        // A null or empty key returns null without a warning.
        if (string.IsNullOrEmpty(_Klucz))
            return null;

        // Going through Instance ensures the dictionary is built before the lookup.
        if (Instance.Dzwieki.ContainsKey(_Klucz))
            return Instance.Dzwieki[_Klucz].GetSound();

        GameDebug.LogWarning("DzwiekiGlobalne: Brak dzwieku o kluczu: " + _Klucz);
        return null;
    }
        
    #endregion
    //------------------------------------------------
    void Inicjalizuj()
    {
        if (Dzwieki == null)
            Dzwieki = new Dictionary<string, DzwiekGlobalnyCue>();

        if (ListaDzwiekow == null)
            return;

        for (int i = 0; i < ListaDzwiekow.Count; i++)
        {
            DzwiekGlobalnyCue cue = ListaDzwiekow[i];

            // For duplicate keys the first entry is kept and later ones are logged and skipped; a
            // null Klucz makes ContainsKey throw ArgumentNullException.
            if (!Dzwieki.ContainsKey(cue.Klucz))
            {
                Dzwieki.Add(cue.Klucz, cue);
            }
            else
            {
                GameDebug.LogWarning("DzwiekiGlobalne: Klucz juz istnieje - " + cue.Klucz);                
            }
        }        
    }
    //--------------------------------
	// Use this for initialization
	void Start () {
	
	}
	//--------------------------------
	// Update is called once per frame
	void Update () {
	
	}
}
