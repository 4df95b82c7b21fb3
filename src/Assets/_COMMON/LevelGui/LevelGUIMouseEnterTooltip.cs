using UnityEngine;
using UnityEngine.EventSystems;

namespace LevelGui
{
    // Slot uGUI z opisem przedmiotu: to samo co MouseEnterGui, ale mysz przychodzi przez EventSystem
    public class LevelGUIMouseEnterTooltip : MouseEnterGui, IPointerEnterHandler, IPointerExitHandler
    {
        // Mysz weszla nad slot, wyswietla opis przedmiotu poza walka z bossem
        public void OnPointerEnter(PointerEventData _Dane)
        {
            if (!PlayerControler.Instance.IsBossFight)
            {
                LevelGUI.Instance.WyswietlTooltipItemu(ZnajdzItem());
            }
        }

        // Mysz opuscila slot, ukrywa opis przedmiotu
        public void OnPointerExit(PointerEventData _Dane)
        {
            LevelGUI.Instance.ShowajTooltipItemu();
        }
    }
}
