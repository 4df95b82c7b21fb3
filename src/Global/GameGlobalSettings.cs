using UnityEngine;

public class GameGlobalSettings : MonoBehaviour {
    private static GameGlobalSettings ObiectInstance;

    /// <summary>
    /// Obiekt przehowujacy kolory używane do wyswitletlania komunikatow o obrarzeniach
    /// Zasada uzywania jesli z jakis wzgledow w grze powstanie licxzba floatingText ktora ewidetnie na siebie nachodzi
    /// </summary>
    public Color ObrazeniaZadane = Color.white;
    public Color ObrazeniaOtrzymane = Color.white;

    public Color CriticalZadany = Color.white;
    public Color CriticalOtrzymany = Color.white;

    public Color AkcjiItemu = Color.white;
    public Color Leczenie = Color.white;
    public Color Energia = Color.white;
    public Color ZatrzymanieObrazen = Color.white;

    /// <summary>
    /// Unlike GameEvents, nothing is created here. A GameGlobalSettings must already be in the
    /// scene.
    /// </summary>
    public static GameGlobalSettings Instance
    {
        get
        {

            if(ObiectInstance == null)
            {
                ObiectInstance = FindObjectOfType<GameGlobalSettings>();
                if (ObiectInstance == null)
                {
                    GameDebug.ThrowException("Nie Znalazlem obiketu: GameGlobalSettings");
                }
            }

            return ObiectInstance;
        }
    }

	// Use this for initialization
	void Start () {
	
	}

}
