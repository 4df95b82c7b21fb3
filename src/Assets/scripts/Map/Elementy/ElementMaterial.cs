/*
 * Only holds a Material reference assigned on the component.
 */
using UnityEngine;

namespace Elementy
{
    public class ElementMaterial : MonoBehaviour {
        public Material MaterialElementu;
    }
}
