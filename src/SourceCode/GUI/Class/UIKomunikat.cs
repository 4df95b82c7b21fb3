/*
 * Serializable message entry pairing a text with a text-cue id and an EGuiColorTextCue colour.
 */
using UnityEngine;

[System.Serializable]
public class KomunikatGUI
{
    public int TextCueID;
    //kolor czcionki
    public EGuiColorTextCue Kolor;
    public string Komunikat = string.Empty;

    public KomunikatGUI(string _Nazwa, int _TextID, EGuiColorTextCue _Kolor)
    {
        Komunikat = _Nazwa;
        TextCueID = _TextID;
        Kolor = _Kolor;
    }
}
