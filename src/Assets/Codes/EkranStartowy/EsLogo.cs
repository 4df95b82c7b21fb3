/*
 * Counts game time from the scene start and, once half a second has passed, loads the scene named
 * in LadowanaScena.
 */
using UnityEngine;

namespace EkranStartowy
{
    public class EsLogo : MonoBehaviour
    {
        public string LadowanaScena = string.Empty;

        Color ActualColor;
        SpriteRenderer Render;
        float AlphaAmount;
        bool IsShowed;
        float CurrentTime;
        public float CzasPokazania = 5.0f;
        public float AlfaUP = 0.2f;
        public float AlphaDown = 0.2f;

        // Use this for initialization
        void Start()
        {
            Render = gameObject.GetComponent<SpriteRenderer>();
            ActualColor = Render.color;
            AlphaAmount = 0;
            IsShowed = false;
            CurrentTime = 0;
            ActualColor.a = 0;
        }

        // Update is called once per frame
        void Update()
        {
            CurrentTime += Time.deltaTime;
            
            // Once the threshold passes, the condition stays true, so Application.LoadLevel is
            // called again every frame until the scene switches; an empty name never loads
            // anything.
            if (CurrentTime >= 0.5f)
            {
                if (!string.IsNullOrEmpty(LadowanaScena))
                {
                    Application.LoadLevel(LadowanaScena);
                }
                
            }
        }
    }
}
