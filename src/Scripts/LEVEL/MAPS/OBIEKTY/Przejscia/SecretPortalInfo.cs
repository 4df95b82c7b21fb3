/*
 * Holds the prefab references for a secret portal and its link to the partner portal.
 * PortalPrzejscia is not serialized, so it is set at runtime, not saved in the scene.
 */
using UnityEngine;
using Elementy;
using System;

namespace Elementy
{
public class SecretPortalInfo : MonoBehaviour
{
    public GameObject PrefabPortaluSekretu;
    public GameObject PrefabPortaluWejsciowego;
   
    [NonSerialized]
    [HideInInspector]
    [Tooltip("Okresla portal do kturego mozna teleportowac gracza")]
    public SecretPortal PortalPrzejscia;


  

    void Start()
    {


    }


    void Update()
    {


    }
}
}
