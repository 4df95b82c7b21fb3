/*
 * Sets the player's head sprite from GlowaGracza on wake, reporting an error first if it is
 * unassigned.
 */
using UnityEngine;

public class Glowa : MonoBehaviour
{
    public Sprite GlowaGracza;

    void Awake()
    {
        if(GlowaGracza == null)
        {
            GameDebug.ThrowException("Glowa: Ln 21: Glowa gracza jest NULL! ");
        }
        PlayerControler.Instance.SpriteGlowa.sprite = GlowaGracza;
    }

}
