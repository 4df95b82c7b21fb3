using UnityEngine;

public class GUIOtroControler : MonoBehaviour 
{
    public GUIOtroControler()
    {
    }

// Use this for initialization
	void Start () 
    {
	
	}
	// Update is called once per frame
	void Update () 
    {
        if((Input.GetKeyDown(KeyCode.Escape) == true) || (Input.GetKeyDown(KeyCode.KeypadEnter) == true) || (Input.GetKeyDown(KeyCode.Space) == true))
        {
            Application.LoadLevel("Menu");
        }
	}
}
