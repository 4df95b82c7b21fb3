/*
 * Creates each prefab in Debufy at the player's position with z = 0 and parents it to the player
 * so it follows. DebuffOnPlayer only forwards to PutDebuffs.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerDebuffPuter : MonoBehaviour 
{
    public List<GameObject> Debufy;

    public void PutDebuffs()
    {
        if (Debufy == null) return;
        GameObject GraczObiekt = PlayerControler.Instance.gameObject;
        Vector3 Pozycja = GraczObiekt.transform.position;
        Pozycja.z = 0;

        for (int i = 0; i < Debufy.Count; i++)
        {
            GameObject obiekt = ObjectPoolManager.CreatePooled(Debufy[i], Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            obiekt.transform.parent = GraczObiekt.transform;
        }
    }

    public void DebuffOnPlayer()
    {
        PutDebuffs();
    }
}
