// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the camera
// post-effect components that the game's console switches on and off. Own code, written from how the
// game's scripts call them; nothing is drawn, an effect is only a component with its enabled state.
namespace UnityStandardAssets.ImageEffects
{
    /// <summary>The base of every camera image effect (bloom, vignette, ...); the console toggles their enabled flag.</summary>
    public class PostEffectsBase : UnityEngine.MonoBehaviour
    {
    }
}
