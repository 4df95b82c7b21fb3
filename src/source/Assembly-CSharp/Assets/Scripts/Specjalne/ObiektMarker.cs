using UnityEngine;

namespace Specjalne
{
    /// <summary>
    /// Znacznik nad obiektem (potwory questa i areny, potwory rzadkie): ikona jako dziecko obiektu, wisi nad nim
    /// o przesuniecie, nie obraca sie z nim i znika razem z nim (tak jak pasek hp potwora).
    /// </summary>
    public class ObiektMarker : MonoBehaviour
    {
        public const string SCIEZKA_IKON = "Globalne/Marker_"; // + EmarkerIcon: ikony znacznikow wbudowanych

        public Vector3 Przesuniecie;

        /// <summary>
        /// Dodaje znacznik nad obiektem. Override - podana ikona, inaczej ikona wbudowana dla rodzaju.
        /// </summary>
        public static void Addmarker(GameObject _Obiekt, Sprite _Ikona, Vector3 _Przesuniecie, EmarkerIcon _Rodzaj)
        {
            if (_Obiekt == null) return;

            Sprite ikona = _Ikona;
            if (_Rodzaj != EmarkerIcon.Override)
            {
                ikona = Resources.Load<Sprite>(SCIEZKA_IKON + _Rodzaj.ToString());
            }

            GameObject znacznik = new GameObject("ObiektMarker");
            znacznik.transform.parent = _Obiekt.transform;
            SpriteRenderer render = znacznik.AddComponent<SpriteRenderer>();
            render.sprite = ikona;
            render.sortingLayerName = LayerHelper.SortLayerToString(ESortingLayer.PociskiSpeleWysokie);

            ObiektMarker marker = znacznik.AddComponent<ObiektMarker>();
            marker.Przesuniecie = _Przesuniecie;
            marker.UstawPozycje();
        }

        void UstawPozycje()
        {
            transform.position = transform.parent.position + Przesuniecie;
            transform.rotation = Quaternion.identity;
        }

        // potwory obracaja sie do celu - znacznik zostaje prosto nad nimi
        void LateUpdate()
        {
            UstawPozycje();
        }
    }
}
