// Stand-in for Steamworks.NET's SteamManager component (global namespace), which starts the Steam API.
// Own code, written from how the game's scripts call it: the stand-in service is always available offline.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    /// <summary>Whether the Steam API is up: always, the stand-in service needs no Steam client.</summary>
    public static bool Initialized { get { return true; } }
}
