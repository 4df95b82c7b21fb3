/*
 * Fills Layers.Names so that the slot for each physics layer, indexed by the integer value of its
 * EPhisycLayer member, holds the name LayerHelper.PhisycLayerToString gives for that member.
 * Zarejestruj makes fifteen such assignments and does nothing else. Until it runs, those entries
 * stay as Layers.Names had them, so it has to be called before any code reads layer names from
 * there.
 */
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Warstwy fizyki gry (TagManager projektu): numer warstwy to wartosc EPhisycLayer, nazwa to nazwa wartosci
    /// (tak jak liczy je LayerHelper i jak znajduje je LayerMask.NameToLayer). Jedna linia na warstwe.
    /// </summary>
    public static class Warstwy
    {
        public static void Zarejestruj()
        {
            // Each line pairs an enum member's number with its own name, so a new EPhisycLayer
            // member gets no entry unless a matching line is added here.
            Layers.Names[(int)EPhisycLayer.ElementyStatyczne] = LayerHelper.PhisycLayerToString(EPhisycLayer.ElementyStatyczne);
            Layers.Names[(int)EPhisycLayer.Gracz] = LayerHelper.PhisycLayerToString(EPhisycLayer.Gracz);
            Layers.Names[(int)EPhisycLayer.Gui] = LayerHelper.PhisycLayerToString(EPhisycLayer.Gui);
            Layers.Names[(int)EPhisycLayer.PociskGracza] = LayerHelper.PhisycLayerToString(EPhisycLayer.PociskGracza);
            Layers.Names[(int)EPhisycLayer.Itemy] = LayerHelper.PhisycLayerToString(EPhisycLayer.Itemy);
            Layers.Names[(int)EPhisycLayer.GraczKolider] = LayerHelper.PhisycLayerToString(EPhisycLayer.GraczKolider);
            Layers.Names[(int)EPhisycLayer.ElementNiszczony] = LayerHelper.PhisycLayerToString(EPhisycLayer.ElementNiszczony);
            Layers.Names[(int)EPhisycLayer.ElementSpecjalny] = LayerHelper.PhisycLayerToString(EPhisycLayer.ElementSpecjalny);
            Layers.Names[(int)EPhisycLayer.Potwory] = LayerHelper.PhisycLayerToString(EPhisycLayer.Potwory);
            Layers.Names[(int)EPhisycLayer.PociskPotwora] = LayerHelper.PhisycLayerToString(EPhisycLayer.PociskPotwora);
            Layers.Names[(int)EPhisycLayer.Zwloki] = LayerHelper.PhisycLayerToString(EPhisycLayer.Zwloki);
            Layers.Names[(int)EPhisycLayer.PociskFree] = LayerHelper.PhisycLayerToString(EPhisycLayer.PociskFree);
            Layers.Names[(int)EPhisycLayer.NiszczoneBezAStar] = LayerHelper.PhisycLayerToString(EPhisycLayer.NiszczoneBezAStar);
            Layers.Names[(int)EPhisycLayer.UIIgnore] = LayerHelper.PhisycLayerToString(EPhisycLayer.UIIgnore);
            Layers.Names[(int)EPhisycLayer.UI] = LayerHelper.PhisycLayerToString(EPhisycLayer.UI);
        }
    }
}
