/*
 * Plain data record for an object shown on a panel: icon, game object, a duration with a flag
 * enabling it, the elapsed time and an optional item.
 */
using UnityEngine;

//==OBIEKTY WYSWIETLANE NA PANELU==
public class MixtureBar
{
    public Sprite Ikona;
    public GameObject Obiekt;
    public float CzasTrwania;
    public bool WlaczCzasTrwania;
    public float BierzacyCzas;
    public GameItem Item;

    /// <summary>
    /// This constructor leaves Item null; both constructors start BierzacyCzas at zero.
    /// </summary>
    public MixtureBar(Sprite _Ikona, GameObject _Obiekt, float _CzasTrwania, bool _WlaczCzasTrwania)
    {
        Ikona = _Ikona;
        Obiekt = _Obiekt;
        CzasTrwania = _CzasTrwania;
        WlaczCzasTrwania = _WlaczCzasTrwania;
        BierzacyCzas = 0;
        Item = null;
    }
    public MixtureBar(Sprite _Ikona, GameObject _Obiekt, float _CzasTrwania, bool _WlaczCzasTrwania, GameItem _Item)
    {
        Ikona = _Ikona;
        Obiekt = _Obiekt;
        CzasTrwania = _CzasTrwania;
        WlaczCzasTrwania = _WlaczCzasTrwania;
        BierzacyCzas = 0;
        Item = _Item;
    }
}
