/*
 * Boss portal: touching it fills in and opens the next-level window, and leaving closes it. With
 * WczytanieAutomatyczne set, the target level and scene are derived from GameSettings. Otherwise
 * the inspector values RodzajSceny and PoziomDoWczytania are used. The description text changes on
 * the last level.
 */
using UnityEngine;
using Elementy;

namespace Elementy
{
public class PortalBossa : MonoBehaviour
{
    public ERodzajSceny RodzajSceny;

    public ERodzajPoziomu PoziomDoWczytania;

    public bool WczytanieAutomatyczne;


    void Start()
    {


    }

    /// <summary>
    /// Levels cycle: Poziom_1 through Poziom_4 go to the next one. Poziom_5 and any other value go
    /// back to Poziom_1.
    /// </summary>
    ERodzajPoziomu NextPoziom()
    {
        switch (GameSettings.AktualnyPoziom)
        {
            case ERodzajPoziomu.Poziom_1:
                return ERodzajPoziomu.Poziom_2;
            case ERodzajPoziomu.Poziom_2:
                return ERodzajPoziomu.Poziom_3;
            case ERodzajPoziomu.Poziom_3:
                return ERodzajPoziomu.Poziom_4;
            case ERodzajPoziomu.Poziom_4:
                return ERodzajPoziomu.Poziom_5;
            case ERodzajPoziomu.Poziom_5:
                return ERodzajPoziomu.Poziom_1;
            default:
                return ERodzajPoziomu.Poziom_1;

        }
    }

    /// <summary>
    /// Outro is returned only when the current level is Poziom_5 and the current scene type is
    /// Poziom. In every other case the result is Poziom.
    /// </summary>
    public ERodzajSceny NextScene()
    {
        if (GameSettings.AktualnyPoziom == ERodzajPoziomu.Poziom_5)
        {
            if (GameSettings.RodzajSceny == ERodzajSceny.Poziom)
            {

                return ERodzajSceny.Outro;
            }
        }

        return ERodzajSceny.Poziom;
    }

    void UstawOpis(UnityEngine.UI.Text _Text)
    {
        var opis = LangMenager.Instance.GetLangString("g_okno_portalu_opis");
        if (GameSettings.AktualnyPoziom == ERodzajPoziomu.Poziom_5)
            opis = LangMenager.Instance.GetLangString("g_okno_portalu_opis_ostatni_poziom");

        _Text.text = opis;



    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            return;
        }
        if (other.tag == "Gracz")
        {

            // Fills in the window object before OtworzOkno opens it.
            var OknoPortalu = LevelGui.LevelNewGUIControler.Instance.OknoKolejnegoPoziomu;

            // Ustawiamy opis i poziom sceny

            UstawOpis(OknoPortalu.WyswietlanyOpis);


            if (WczytanieAutomatyczne)
            {
                OknoPortalu.RodzajSceny = NextScene();
                OknoPortalu.PoziomDoWczytania = NextPoziom();
            }
            else
            {
                OknoPortalu.RodzajSceny = RodzajSceny;
                OknoPortalu.PoziomDoWczytania = PoziomDoWczytania;
            }

            LevelGui.LevelNewGUIControler.Instance.OtworzOkno(OknoPortalu.gameObject, true);

        } // if (other.tag == "Gracz")

    } // void OnTriggerEnter2D(Collider2D other)




    void OnTriggerExit2D(Collider2D other)
    {
        if (other.isTrigger)
        {
            return;
        }
        if (other.tag == "Gracz")
        {

            var OknoPortalu = LevelGui.LevelNewGUIControler.Instance.OknoKolejnegoPoziomu;
            // Closes only a window that is open, so leaving does nothing when it was never shown.
            if (OknoPortalu.gameObject.activeInHierarchy)
            {
                LevelGui.LevelNewGUIControler.Instance.OtworzOkno(OknoPortalu.gameObject, false);
            }

        } // if (other.tag == "Gracz")

    } // void OnTriggerExit2D(Collider2D other)


    // Update is called once per frame
    void Update()
    {

    }
}
}
