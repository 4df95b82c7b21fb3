using UnityEngine;

namespace Pogoda
{
    /// <summary>
    /// Kontener pogody poziomu: dziecko bazy elementow (ElementsDataBase.Pogody znajduje go w dzieciach)
    /// </summary>
    public class PogodaContainer : MonoBehaviour
    {
    }
}
