/*
 * Sets the player's hat sprite from CzapkaGracza when this object wakes, reporting an error first
 * if none is assigned.
 */
using UnityEngine;

public class Czapka : MonoBehaviour
{
    public Sprite CzapkaGracza;

    void Awake()
    {
        if(CzapkaGracza == null)
        {
            GameDebug.ThrowException("Czapka: Ln 25: Czapka gracza jest NULL! ");
        }
        PlayerControler.Instance.SpriteCzapka.sprite = CzapkaGracza;
    }
}
