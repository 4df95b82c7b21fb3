/*
 * Bobs a shop marker up and down. Each frame, a cosine of time adds a small y step to the marker's
 * position. The phase is offset by the marker's x, so markers at different x bob out of step.
 */
using UnityEngine;
using Elementy;

namespace Elementy
{
    public class MarkerSklepu : MonoBehaviour
    {
        public Transform Marker;
        public Sprite MarkerIcon;

        private float offset;


        void Start ()
    {

    }
	

        void Update()
        {
            Vector3 pozycja = Marker.transform.position;

            float s = Time.realtimeSinceStartup * 3.25f + pozycja.x * 0.25f;

            // The step's size is 0.55 times the icon sprite's height, then scaled by deltaTime.
            offset = Mathf.Cos(s) * 0.55f * MarkerIcon.bounds.size.y;

            offset = offset * Time.deltaTime;

            pozycja.y = pozycja.y + offset;

            Marker.transform.position = pozycja;



        }


    } // public class MarkerSklepu : MonoBehaviour
}
//        Elementy
