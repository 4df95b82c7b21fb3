/*
 * Spawns floating world texts such as damage, healing or gold, and supplies colors for text kinds
 * and item rarities. The Instance getter only finds a LevelGUI already in the scene and never
 * creates one. The buff bar and item tooltip members hold no state of their own; each call reads
 * from or forwards to LevelNewGUIControler.Instance. WyswietlTextCue picks the normal or critical
 * prefab by id, spawns it at a world position, and colors it from the EGuiColorTextCue mapping.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LevelGui
{
    // Starszy menager GUI poziomu: latajace teksty (obrazenia, leczenie, zloto...) i kolory itemow.
    // Pasek bufow i tooltip itemu naleza do LevelNewGUIControler - tu tylko do nich odsylamy.
    public class LevelGUI : MonoBehaviour
    {
        private static LevelGUI ObiectInstance;

        // Prefaby latajacego tekstu (TextMesh + GUISImpleTextCUE): zwykly i krytyczny (TextCueID 2)
        public GameObject TextCue;
        /// <summary>
        /// Used only when WyswietlTextCue gets id 2; every other id uses TextCue.
        /// </summary>
        public GameObject TextCueKrytyczny;

        // Kolory latajacych tekstow wg. EGuiColorTextCue
        public Color KolorObrazeniaZadane = Color.white;
        /// <summary>
        /// These initializers are defaults only; values set on the component in the inspector take
        /// their place.
        /// </summary>
        public Color KolorObrazeniaOtrzymane = new Color(1f, 0.2f, 0.2f);
        public Color KolorCriticalZadany = new Color(1f, 0.85f, 0f);
        public Color KolorCriticalOtrzymany = new Color(1f, 0.5f, 0f);
        public Color KolorAkcjiItemu = new Color(0.4f, 0.9f, 1f);
        public Color KolorLeczenie = new Color(0.2f, 1f, 0.2f);
        public Color KolorEnergia = new Color(0.3f, 0.5f, 1f);
        public Color KolorZatrzymanieObrazen = new Color(0.7f, 0.7f, 0.7f);
        public Color KolorZloto = new Color(1f, 0.84f, 0f);
        public Color KolorItemKomunikat = new Color(0.9f, 0.6f, 1f);

        // Kolory nazw itemow wg. EItemRarity
        public Color KolorItemuNormalnego = Color.white;
        public Color KolorItemuZadkiego = new Color(0.3f, 0.6f, 1f);
        public Color KolorItemuBardzoZadkiego = new Color(1f, 0.6f, 0.1f);
        public Color KolorItemuNiezidentyfikowanego = new Color(0.6f, 0.6f, 0.6f);

        // Komunikat podniesionego itemu (stary GUI), zwalnia sie sam po czasie trwania
        [System.NonSerialized]
        public ItemPodniesionyKomunikat AktywnyKomunikatItemu;

        public static LevelGUI Instance
        {
            get
            {
                if (ObiectInstance == null)
                {
                    ObiectInstance = FindObjectOfType<LevelGUI>();
                    if (ObiectInstance == null)
                    {
                        // With no LevelGUI in the scene the getter calls GameDebug.ThrowException
                        // instead of creating one, so callers on scenes without it must not use
                        // Instance.
                        GameDebug.ThrowException("Nie Znalazlem obiketu: LevelGUI");
                    }
                }
                return ObiectInstance;
            }
        }

        // Bufy gracza - lista LevelNewGUIControler
        public List<MixtureBar> PasekBufow
        {
            get
            {
                // Read from the controller on every access, so this is the controller's own list
                // and not a copy kept here.
                return LevelNewGUIControler.Instance.PasekBufow;
            }
        }

        public void WyswietlTooltipItemu(GameItem _Item)
        {
            LevelNewGUIControler.Instance.WyswietlTooltipItemu(_Item);
        }

        public void ShowajTooltipItemu()
        {
            LevelNewGUIControler.Instance.ShowajTooltipItemu();
        }

        public Color GetItemColor(GameItem _Item)
        {
            // _Item is dereferenced without a check, so a null item throws NullReferenceException;
            // any rarity outside the three cases gets the unidentified color.
            switch (_Item.Rarity)
            {
                case EItemRarity.Normalny:
                    return this.KolorItemuNormalnego;
                case EItemRarity.Zadki:
                    return this.KolorItemuZadkiego;
                case EItemRarity.BardzoZadki:
                    return this.KolorItemuBardzoZadkiego;
            }
            return this.KolorItemuNiezidentyfikowanego;
        }

        private Color PobierzKolorTextu(EGuiColorTextCue _Kolor)
        {
            switch (_Kolor)
            {
                case EGuiColorTextCue.ObrazeniaOtrzymane:
                    return this.KolorObrazeniaOtrzymane;
                case EGuiColorTextCue.CriticalZadany:
                    return this.KolorCriticalZadany;
                case EGuiColorTextCue.CriticalOtrzymany:
                    return this.KolorCriticalOtrzymany;
                case EGuiColorTextCue.AkcjiItemu:
                    return this.KolorAkcjiItemu;
                case EGuiColorTextCue.Leczenie:
                    return this.KolorLeczenie;
                case EGuiColorTextCue.Energia:
                    return this.KolorEnergia;
                case EGuiColorTextCue.ZatrzymanieObrazen:
                    return this.KolorZatrzymanieObrazen;
                case EGuiColorTextCue.Zloto:
                    return this.KolorZloto;
                case EGuiColorTextCue.ItemKomunikat:
                    return this.KolorItemKomunikat;
            }
            // Any kind without a case above falls back to KolorObrazeniaZadane.
            return this.KolorObrazeniaZadane;
        }

        // Latajacy tekst w miejscu swiata, _TextCueID 2 to tekst krytyczny
        public void WyswietlTextCue(string _Text, int _TextCueID, Vector3 _Pozycja, EGuiColorTextCue _Kolor)
        {
            GameObject Prefab = this.TextCue;
            if (_TextCueID == 2)
            {
                Prefab = this.TextCueKrytyczny;
            }

            // The prefab must carry GUISImpleTextCUE; otherwise GetComponent returns null and the
            // next call throws.
            GameObject Obiekt = ObjectPoolManager.CreatePooled(Prefab, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            GUISImpleTextCUE Cue = Obiekt.GetComponent<GUISImpleTextCUE>();
            Cue.Inicjalizuj(_Text, PobierzKolorTextu(_Kolor));
        }

        public void WyswietlTextCue(string _Text, Vector3 _Pozycja, EGuiColorTextCue _Kolor)
        {
            // Passes id 1, so this overload always uses the normal TextCue prefab.
            WyswietlTextCue(_Text, 1, _Pozycja, _Kolor);
        }
    }
}
