/*
 * Floating text cue that, once placed by Inicjalizuj, drifts in a straight line while its alpha
 * rises to 1 and then falls to 0. At 0 it hands its object to ObjectPoolManager.DestroyPooled.
 * Awake caches the TextMesh and transform, so Inicjalizuj must run after Awake.
 */
using UnityEngine;

namespace LevelGui
{
    public class GUISImpleTextCUE : MonoBehaviour
    {
        Transform Pozycja;
        TextMesh Text;
        public float Predkosc = 6f;
        public float ZanikanieAlpha = 6f;
        public float PokazywaneiAlpha = 6f;
        public float Kierunek_Min;
        public float Kierunek_Max = 360f;
        public float _Promien = 0.5f;
        public float WychylenieX;
        public float WychylenieY;

        [System.NonSerialized]
        public Vector3 Kierunek = Vector3.zero;
        [System.NonSerialized]
        public Color Kolor = Color.white;

        bool IsUp = true;
        float StartAlpha;

        /// <summary>
        /// Takes a direction from GameHelper.LosowyKierunekZZakresu and flattens it to the XY
        /// plane. It jitters the position by up to ±WychylenieX and ±WychylenieY, then pushes the
        /// cue _Promien along that direction. For example, direction (1,0,0) with _Promien 0.5
        /// shifts it 0.5 right before it starts moving.
        /// </summary>
        public void Inicjalizuj(string _Text, Color _Kolor)
        {
            Vector3 kier = GameHelper.LosowyKierunekZZakresu(Kierunek_Min, Kierunek_Max);
            kier.z = 0;

            Vector3 Poz = Pozycja.position;
            float rndX = Random.Range(-WychylenieX, WychylenieX);
            float rndY = Random.Range(-WychylenieY, WychylenieY);
            Poz.x += rndX;
            Poz.y += rndY;
            Poz += kier * _Promien; ;
            Pozycja.position = Poz;

            Kolor = _Kolor;
            Kierunek = kier;
            Text.text = _Text;
        }
        void Awake()
        {
            Text = gameObject.GetComponent<TextMesh>();
            Pozycja = transform;
        }
        /// <summary>
        /// Moves Predkosc units per second along Kierunek; at PokazywaneiAlpha 6 the fade-in
        /// reaches 1 after about 1/6 s.
        /// </summary>
        void Update()
        {
            float dt = Time.deltaTime;
            Vector3 poz = Pozycja.position;
            poz += Kierunek * dt * Predkosc;
            Pozycja.position = poz;
            if (IsUp)
            {
                StartAlpha += PokazywaneiAlpha * dt;
                if (StartAlpha >= 1f)
                {
                    StartAlpha = 1f;
                    IsUp = false;
                }
                // Multiplying the whole Color by the alpha also scales RGB, so the text darkens as
                // it fades.
                Text.color =Kolor * StartAlpha;
            }
            else
            {
                StartAlpha -= ZanikanieAlpha* dt;
                if (StartAlpha <= 0)
                {
                    // The fade state is reset to its start values before the object is handed
                    // back.
                    StartAlpha = 0f;
                    IsUp = true;
                    ObjectPoolManager.DestroyPooled(gameObject,EPoolOptions.DontUsePool);
                }
                Text.color = Kolor * StartAlpha;
            }
        }
    }
}
