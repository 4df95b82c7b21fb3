using UnityEngine;

public class Nogi : MonoBehaviour
{

    public int NumerAnimacji;

    // Use this for initialization
    void Awake()
    {
    }
}
