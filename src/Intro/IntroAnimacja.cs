using UnityEngine;

public class IntroAnimacja : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Pominiecie intro klawiszem Escape lub Enter na klawiaturze numerycznej
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			// Zaladowanie sceny menu
			Application.LoadLevel("Menu");
		}
	}

	public void Event_ChangeState(int _State)
	{
	}

	public void Event_ChangeStateAuto(string _Parametr)
	{
		Debug.Log(_Parametr);
	}
	
	public void Event_Comand(string _Parametr,int _Value)
	{
		Debug.Log(_Parametr+" : "+_Value.ToString());
	}
	
}
