using System;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Start gry: definicje scen (po nazwach z Application.LoadLevel) i prefabow (sciezki Resources.Load),
    /// rejestrowane w silniku. Kolejnosc scen jak w buildzie: pierwsza jest EkranStartowy.
    /// </summary>
    public static class Definicje
    {
        public static void Zarejestruj()
        {
            Warstwy.Zarejestruj();
            Engine.RegisterScene("EkranStartowy", SceneStartowe.EkranStartowy);
            Engine.RegisterScene("Intro", SceneStartowe.Intro);
            Engine.RegisterScene("Menu", ScenaMenu.Menu);
            Engine.RegisterScene("Credits", SceneStartowe.Credits);
            Engine.RegisterScene("Outro", SceneStartowe.Outro);
            Prefaby.Zarejestruj();
            ScenaNowaGra.Zarejestruj();
            ScenaPoziomu.Zarejestruj();
            KonsolaGry.Zarejestruj();
            BossowiePoziomu.Zarejestruj();
            PrzedmiotyPoziomu.Zarejestruj();
            PotworyPoziomu.Zarejestruj();
        }

        /// <summary>Obiekt z komponentami, pod rodzicem (jak w hierarchii sceny).</summary>
        public static GameObject Obiekt(string nazwa, Transform rodzic, params Type[] komponenty)
        {
            GameObject obiekt = new GameObject(nazwa, komponenty);
            if (rodzic != null)
            {
                obiekt.transform.SetParent(rodzic, false);
            }
            return obiekt;
        }

        /// <summary>Sprite z pustym obrazem (zamiast grafiki), nazwany jak w projekcie.</summary>
        public static Sprite Sprite(string nazwa)
        {
            return Resources.Load<Sprite>(nazwa);
        }
    }
}
