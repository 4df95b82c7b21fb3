/*
 * Global registry of player debuffs that keeps one DebufCue per statistic type. Debuffs on
 * different stats apply side by side, while debuffs on the same stat compete inside their queue.
 * Other objects add and remove debuffs through Instance, and Update asks every queue each frame to
 * drop entries whose source is gone.
 */
using UnityEngine;
using System.Collections.Generic;
using Itemy;

public class PlayerDebuffControler : MonoBehaviour
{
    public const string MENAGER_NAME = "PlayerDebuffControler";
    static PlayerDebuffControler ObiectInstance;
    Dictionary<EStatystykaGraczaTyp, DebufCue> Debufy;


    /// <summary>
    /// Looks the instance up in the scene or, when none exists, creates it on a new GameObject, so
    /// callers always get an instance.
    /// </summary>
    public static PlayerDebuffControler Instance
    {
        get 
        {
            if (ObiectInstance == null)
            {
                ObiectInstance = GameObject.FindObjectOfType<PlayerDebuffControler>();
                if(ObiectInstance == null)
                {
                    GameObject obiekt = new GameObject(PlayerDebuffControler.MENAGER_NAME);
                    ObiectInstance = obiekt.AddComponent<PlayerDebuffControler>();
                }
            }

            return ObiectInstance;
        }
    }

    public bool AddDebuf(GameObject _Obiekt, TypDebufu _Debuff, GameObject _Target, Specjalne.ParticleEffectBuffController _Effect)
    {
        if (_Debuff == null) return false;
        DebufCue lista = null;
        Debufy.TryGetValue(_Debuff.Statystyka.Typ, out lista);

        if (lista == null)
        {
            // A queue is created the first time its statistic type is used and is kept afterwards,
            // even once empty.
            lista = new DebufCue();
            Debufy.Add(_Debuff.Statystyka.Typ, lista);
        }
        return lista.AddDebuf(_Obiekt, _Debuff, _Target, _Effect);
    }

    public void RemoveDebuff(GameObject _Obiekt, TypDebufu _Debuff)
    {
        if (_Debuff == null) return;
        DebufCue lista = null;
        Debufy.TryGetValue(_Debuff.Statystyka.Typ, out lista);

        if (lista != null)
        {
            lista.DeleteBuff(_Obiekt);
        }
    }

    void Awake()
    {
        Debufy = new Dictionary<EStatystykaGraczaTyp, DebufCue>();
    }

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        foreach(KeyValuePair<EStatystykaGraczaTyp, DebufCue> snieci in Debufy)
        {
            snieci.Value.UsunSmieci();
        }
	}
}
