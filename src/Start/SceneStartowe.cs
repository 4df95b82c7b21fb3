using UnityEngine;

namespace Start
{
    /// <summary>Sceny startowe gry: ekran z logo.</summary>
    public static class SceneStartowe
    {
        public static void EkranStartowy()
        {
            GameObject kamera = Definicje.Obiekt("Main Camera", null, typeof(Camera));
            kamera.tag = "MainCamera";

            GameObject logo = Definicje.Obiekt("Logo", null, typeof(SpriteRenderer), typeof(EkranStartowy.EsLogo));
            logo.GetComponent<SpriteRenderer>().sprite = Definicje.Sprite("Logo");
            logo.GetComponent<EkranStartowy.EsLogo>().LadowanaScena = "Intro";
        }
    }
}
