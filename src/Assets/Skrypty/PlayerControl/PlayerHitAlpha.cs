/*
 * Fades this object's sprite toward half transparency while any solid collider tagged "Gracz",
 * "Potwor" or "Boss" overlaps its trigger, and fades it back once none remain. The trigger
 * callbacks keep a list of overlapping objects and set two flags, and Update reads them each
 * frame, prunes destroyed entries and steps the alpha.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayerHitAlpha : MonoBehaviour 
{
    
    SpriteRenderer render;
    Color Kolor;
    Color KolorAlpha;
    bool KolorStart;
    bool KolorEnd;
    float AlphaValue;
    float AlphaAmount = 1f;
    float MinAlpha = 0.5f;
    float MaxAlpha = 1f;
    List<GameObject> Obiekty;


    void Awake()
    {
        render = gameObject.GetComponent<SpriteRenderer>();
        Kolor = render.color;
        AlphaValue = Kolor.a;
        KolorAlpha = Kolor;
        KolorAlpha.a = 0.6f;
        Obiekty = new List<GameObject>();
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // Other triggers are ignored, so only solid bodies count.
        if (other.isTrigger == true) return;

        if (other.tag == "Gracz" || other.tag == "Potwor" || other.tag == "Boss")
        {
            KolorStart = true;
            KolorEnd = false;
            // Listing each object once lets a single exit remove it.
            if(Obiekty.Contains(other.gameObject) == false)
            {
                Obiekty.Add(other.gameObject);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.isTrigger == true) return;

        if (other.tag == "Gracz" || other.tag == "Potwor" || other.tag == "Boss")
        {
            if (Obiekty.Contains(other.gameObject) == true)
            {
                Obiekty.Remove(other.gameObject);
            }

            // Fading back starts only after the last overlapping object leaves.
            if (Obiekty.Count <= 0)
            {
                KolorEnd = true;
            }
        }
    }







    // Use this for initialization
    void Start() 
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (KolorStart == false) return;

        for (int i = 0; i < Obiekty.Count; i++)
        {
            if(Obiekty[i] == null)
            {
                Obiekty.RemoveAt(i);
                // Stepping back keeps the element that shifted into slot i from being skipped.
                i--;
            }
        }

        if (Obiekty.Count == 0)
        {
            // Destroyed objects raise no exit event, so an empty list here also starts the fade
            // back.
            KolorEnd = true;
        }

        if (KolorEnd == false)
        {
            // At 1 alpha per second, full opacity reaches the 0.5 floor in about half a second.
            AlphaValue -= AlphaAmount * Time.deltaTime;
            if (AlphaValue <= MinAlpha)
            {
                AlphaValue = MinAlpha;
            }
        }
        else
        {
            AlphaValue += AlphaAmount * Time.deltaTime;

            if (AlphaValue >= MaxAlpha)
            {
                AlphaValue = MaxAlpha;
                // Clearing the flag stops Update's work until the next enter.
                KolorStart = false;
            }
        }

        Kolor.a = AlphaValue;
        render.color = Kolor;
    }
}
