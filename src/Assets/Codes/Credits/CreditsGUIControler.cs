/*
 * Scrolls the credits text up from below the canvas and, when it has moved its own height or
 * Escape is pressed, hands "Menu" to Sciemniacz.SetLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using LevelGui;

public class CreditsGUIControler : MonoBehaviour {

    public UISciemniacz Sciemniacz;
    public Text CreditsText;
    public RectTransform Kanwas;
    public RectTransform CreditsTextTransform;
    float pozycja_y;
    float wysokosc;
    Vector2 pozycja;
    float speed = 100.2f;

	// Use this for initialization
	void Start () {
        pozycja_y = -Kanwas.sizeDelta.y;

        Vector2 sz=CreditsTextTransform.anchoredPosition;
        sz.y=pozycja_y;
        CreditsTextTransform.anchoredPosition=sz;
        pozycja = sz;
        Sciemniacz.SetStart();
	}
	
	// Update is called once per frame
	void Update () {

        // Scaling by deltaTime gives about 100.2 units per second at any frame rate.
        pozycja.y += speed * Time.deltaTime;
        CreditsTextTransform.anchoredPosition =pozycja;

        if (pozycja.y >= CreditsTextTransform.sizeDelta.y || Input.GetKeyDown(KeyCode.Escape))
        {
            // The end condition stays true on later frames, so IsActive gates repeat SetLevel
            // calls.
            if (Sciemniacz.IsActive == false)
            {
                Sciemniacz.SetLevel("Menu");
            }
        }
	}
}
