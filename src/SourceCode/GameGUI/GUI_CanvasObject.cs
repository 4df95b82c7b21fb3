/*
 * Component holding one GameObject reference, Obiekt, assignable in the inspector.
 */
using UnityEngine;

public class GUI_CanvasObject : MonoBehaviour 
{
    public GameObject Obiekt;
}
