/*
 * Applies its debuffs to the player in Start, with this object as source, and removes them in
 * OnPrepareDestroy. A queue holds one entry per source, so if two of these debuffs share a
 * statistic type, only the first is applied.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerDebuffStatystyka : MonoBehaviour
{
    [Tooltip("Wszytskie debufy jakie chcemy nalozyc na gracza")]
    public List<TypDebufu> Debufy;



    void OnPrepareDestroy()
    {
        if (Debufy == null)
        {
            return;
        }

        for (int i = 0; i < Debufy.Count; i++)
        {
            PlayerDebuffControler.Instance.RemoveDebuff(gameObject, Debufy[i]);
        }
    }

	// Use this for initialization
	void Start () 
    {
        if(Debufy == null)
        {
            return;
        }

        for(int i = 0; i < Debufy.Count; i++)
        {
            PlayerDebuffControler.Instance.AddDebuf(gameObject, Debufy[i] , PlayerControler.Instance.gameObject, Debufy[i].Effect);
        }
	}
}
