/*
 * Describes one named input axis bound to up to four keys (positive, negative and an alternate of
 * each) and turns their state into a smoothed axis value, a raw -1/0/1 value and a key-down flag,
 * in the shape of Unity's Input.GetAxis. UpdateInput must run once per frame to move the smoothed
 * value, which GetAxis then reads with the sign kept in IsNegative. GetAxisRaw and GetKeyDown read
 * the keyboard directly. Bindings can be set per slot or cleared by key, and are persisted to
 * PlayerPrefs as one string per axis Name.
 */
using UnityEngine;
[System.Serializable]
public class GameInputDescription 
{
    #region Inputs
    //Inputty... sa to klasy z Input Controler 
    //Przechowuja input mapy na uklad

    #region MyRegion

    // Nazwa osi input
    public string Name = "Horizontal";
    //Czułosc wpiuty
    public float Sensitive = 5f;
    /// <summary>
    /// Rate per second at which the smoothed value falls back toward 0 while no bound key is held;
    /// Sensitive is the matching rate of rise.
    /// </summary>
    public float Gravity = 2f;

    public bool SnapToZero = true;
    //Wylaczone czulism
    public bool DisableSensitive = true;

    #endregion

    public KeyCode PositiveButton;
    //Pod uwage nie jest brany przy GetKeyDown
    [Tooltip("Uwaga - wartosc ta nie ejst brana pod uwage przy GetkeyDown")]    
    public KeyCode NegativeButton;

    public KeyCode AltPositiveButton;
    [Tooltip("Uwaga - wartosc ta nie ejst brana pod uwage przy GetkeyDown")]
    public KeyCode AltNegativeButoon;

    /// <summary>
    /// Magnitude of the smoothed axis, kept within 0..1 by UpdateInput; its sign is stored
    /// separately in IsNegative.
    /// </summary>
    private float CurrentSensitive;
    private bool IsNegative = false;

    public GameInputDescription() { }


    public void UpdateInput()
    {
        // While DisableSensitive is set (its default), the smoothed value is never updated, so
        // GetAxis keeps returning its current value, which is 0 for a fresh description.
        // GetAxisRaw is unaffected.
        if(DisableSensitive)
        {
            return;
        }
        bool positive = Input.GetKey(PositiveButton);
        bool negative = Input.GetKey(NegativeButton);
        bool altPositive = Input.GetKey(AltPositiveButton);
        bool altNegative = Input.GetKey(AltNegativeButoon);

        bool hasNegativeButton = false;
        bool hasPostiveButton = false;
        if(negative || altNegative)
        {
            hasNegativeButton = true;
        }
        if(positive || altPositive)
        {
            hasPostiveButton = true;
        }


        // Switching direction restarts the magnitude from 0 instead of sliding through the middle.
        // When both sides are held neither branch runs, so the previous direction is kept.
        if(hasNegativeButton && !hasPostiveButton)
        {
            if (!IsNegative)
            {
                CurrentSensitive = 0;
            }
            IsNegative = true;
        }

        if (hasPostiveButton && !hasNegativeButton)
        {
            if (IsNegative)
            {
                CurrentSensitive = 0;
            }

            IsNegative = false;
        }

        // Worked example with Sensitive 5, Gravity 2 and a 0.02 s frame: holding a key adds 0.1
        // per frame and reaches 1 after 10 frames; releasing it subtracts 0.04 per frame and
        // returns to 0 after 25 frames.
        if(positive || negative || altPositive || altNegative)
        {
            CurrentSensitive += Sensitive * Time.deltaTime;
        }
        else
        {
            CurrentSensitive -= Gravity * Time.deltaTime;
        }

        CurrentSensitive = Mathf.Clamp(CurrentSensitive, 0f, 1f);
    }

    public float GetAxis()
    {
        if(IsNegative)
        {
            return -CurrentSensitive;
        }
        return CurrentSensitive;
    }

    public float GetAxisRaw()
    {
        bool positive = Input.GetKey(PositiveButton);
        bool negative = Input.GetKey(NegativeButton);
        bool altPositive = Input.GetKey(AltPositiveButton);
        bool altNegative = Input.GetKey(AltNegativeButoon);

        // Any pressed key gives a full -1 or 1 with no smoothing. Only negative keys give -1 and
        // only positive keys give 1. With both sides held, the result follows the direction
        // UpdateInput last recorded in IsNegative.
        if(positive || negative || altPositive || altNegative)
        {
            if ((negative || altNegative) && !(positive || altPositive))
            {
                return -1f;
            }
            if (!IsNegative || !(negative || altNegative))
            {
                return 1f;
            }
            return -1f;
        }

        return 0f;
    }

    /// <summary>
    /// Only the positive keys are checked, so NegativeButton and AltNegativeButoon never trigger
    /// this, as their tooltips note.
    /// </summary>
    public bool GetKeyDown()
    {
       
        bool positive = Input.GetKeyDown(PositiveButton);
        bool altPositvie = Input.GetKeyDown(AltPositiveButton);
        if(positive || altPositvie)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Ustawia domyslne wartosci danego klsucza
    /// </summary>
    /// <param name="_PositiveButton"></param>
    /// <param name="_NegativeButton"></param>
    /// <param name="_AltPositiveButton"></param>
    /// <param name="_AltNegativeButoon"></param>
    public void ResetToDefaultKeys(KeyCode _PositiveButton, KeyCode _NegativeButton, KeyCode _AltPositiveButton, KeyCode _AltNegativeButoon)
    {
        PositiveButton = _PositiveButton;
        NegativeButton = _NegativeButton;
        AltPositiveButton = _AltPositiveButton;
        AltNegativeButoon = _AltNegativeButoon;
    }



    /// <summary>
    /// Ustawia okreslony input na danym klawiszu
    /// </summary>
    /// <param name="_Input"></param>
    /// <param name="_K"></param>
    public void UstawInput(EgameInputType _Input, KeyCode _K)
    {
        // Values of EgameInputType other than these four slots match no case and change nothing.
        switch(_Input)
        {
            case EgameInputType.PositiveButton:
                PositiveButton = _K;
                Validate(_Input, _K);
                break;
            case EgameInputType.AltPositiveButton:
                AltPositiveButton = _K;
                Validate(_Input, _K);
                break;
            case EgameInputType.NegativeButton:
                NegativeButton = _K;
                Validate(_Input, _K);
                break;
            case EgameInputType.AltNegativeButoon:
                AltNegativeButoon = _K;
                Validate(_Input, _K);
                break;
        }
    }

    /// <summary>
    /// Clears _K from every other slot of this axis, so after UstawInput the key occupies only the
    /// slot just set.
    /// </summary>
    private void Validate(EgameInputType _Input, KeyCode _K)
    {
        if(_Input != EgameInputType.PositiveButton)
        {
            if(PositiveButton == _K)
            {
                PositiveButton = KeyCode.None;
            }
        }

        if(_Input != EgameInputType.AltPositiveButton)
        {
            if(AltPositiveButton == _K)
            {
                AltPositiveButton = KeyCode.None;
            }
        }

        if(_Input != EgameInputType.NegativeButton)
        {
            if(NegativeButton == _K)
            {
                NegativeButton = KeyCode.None;
            }
        }

        if(_Input != EgameInputType.AltNegativeButoon)
        {
            if(AltNegativeButoon == _K)
            {
                AltNegativeButoon = KeyCode.None;
            }
        }
    }


    /// <summary>
    /// Clears _K from all four slots; GameInputMenager uses it to take a key away from other axes.
    /// </summary>
    public void UsunKlawisz(KeyCode _K)
    {
        if(PositiveButton == _K)
        {
            PositiveButton = KeyCode.None;
        }
        if(AltPositiveButton == _K)
        {
            AltPositiveButton = KeyCode.None;
        }
        if (NegativeButton == _K)
        {
            NegativeButton = KeyCode.None;
        }
        if (AltNegativeButoon == _K)
        {
            AltNegativeButoon = KeyCode.None;
        }

    }

    public void SaveInput()
    {
        string s = ConvertInputToString();
        PlayerPrefs.SetString("GameInp_" + Name, s);
    }

    /// <summary>
    /// Stores the KeyCode values as integers in the order positive, alt positive, negative, alt
    /// negative, joined by colons, e.g. "(int)RightArrow:(int)D:(int)LeftArrow:(int)A". This order
    /// differs from the parameter order of ResetToDefaultKeys.
    /// </summary>
    private string ConvertInputToString()
    {
        string s = string.Empty;

        s += (int)PositiveButton + ":";
        s += (int)AltPositiveButton + ":";
        s += (int)NegativeButton + ":";
        s += (int)AltNegativeButoon;
        
        return s;
    }

    public void LoadInputs()
    {
        // When nothing has been stored for this Name yet, the current bindings are saved so later
        // loads find an entry.
        string path = "GameInp_" + Name;
        if (PlayerPrefs.HasKey(path))
        {
            string s = PlayerPrefs.GetString(path);
            ConvertStringToInput(s);
        }
        else
        {
            SaveInput();
        }
    }


    private void ConvertStringToInput(string _S)
    {
        // Reads the four fields back in the order ConvertInputToString wrote them. A part that is
        // not an integer makes int.Parse throw FormatException, and fewer than four parts throw
        // IndexOutOfRangeException, leaving any earlier fields already overwritten.
        string[] strArry = _S.Split(':');
        PositiveButton = (KeyCode)( int.Parse(strArry[0]) );
        AltPositiveButton = (KeyCode)( int.Parse(strArry[1]) );
        NegativeButton = (KeyCode)( int.Parse(strArry[2]) );
        AltNegativeButoon = (KeyCode)( int.Parse(strArry[3]) );
    }


    public KeyCode GetKeyCode(EgameInputType _Input)
    {
        switch(_Input)
        {
            case EgameInputType.PositiveButton:
                return PositiveButton;
            case EgameInputType.AltPositiveButton:
                return AltPositiveButton;
            case EgameInputType.NegativeButton:
                return NegativeButton;
            case EgameInputType.AltNegativeButoon:
                return AltNegativeButoon;
            default:
                return KeyCode.None;
        }
    }

    /// <summary>
    /// Digits on the main row become the bare digit and keypad digits get a "Num " prefix so the
    /// two can be told apart; every other key shows its enum name.
    /// </summary>
    public static string GetDisplayString(KeyCode _K)
    {
        switch(_K)
        {
            case KeyCode.Alpha0:
                return "0";
            case KeyCode.Alpha1:
                return "1";
            case KeyCode.Alpha2:
                return "2";
            case KeyCode.Alpha3:
                return "3";
            case KeyCode.Alpha4:
                return "4";
            case KeyCode.Alpha5:
                return "5";
            case KeyCode.Alpha6:
                return "6";
            case KeyCode.Alpha7:
                return "7";
            case KeyCode.Alpha8:
                return "8";
            case KeyCode.Alpha9:
                return "9";

            case KeyCode.Keypad0:
                return "Num 0";
            case KeyCode.Keypad1:
                return "Num 1";
            case KeyCode.Keypad2:
                return "Num 2";
            case KeyCode.Keypad3:
                return "Num 3";
            case KeyCode.Keypad4:
                return "Num 4";
            case KeyCode.Keypad5:
                return "Num 5";
            case KeyCode.Keypad6:
                return "Num 6";
            case KeyCode.Keypad7:
                return "Num 7";
            case KeyCode.Keypad8:
                return "Num 8";
            case KeyCode.Keypad9:
                return "Num 9";
            default:
                return _K.ToString();
        }
    }
    #endregion
}
