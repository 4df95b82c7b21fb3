/*
 * Each time the bolt-created event delivers a new PlayerBoolt, rolls SzansaNaPrzebicie percent
 * and, on success, sets PrzebijaCel on that bolt. The listener is added in Awake and removed in
 * OnPrepareDestroy.
 */
using UnityEngine;
using CnControls;

namespace Itemy
{
    public class DziadekSkil : MonoBehaviour
    {
        public float SzansaNaPrzebicie = 7f;

        void Awake()
        {
            GameEvents.AddListener<PlayerBoolt>("Event_OnBoltCreate", Event_OnBoltCreate);
        }

        // Use this for initialization
        void Start()
        {

        }

        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<PlayerBoolt>("Event_OnBoltCreate", Event_OnBoltCreate);  
        }

        void Event_OnBoltCreate(PlayerBoolt _Bolt)
        {
            bool Szansa = GameHelper.SzansaProcentowa(SzansaNaPrzebicie);
            if (Szansa == true)
            {
                _Bolt.PrzebijaCel = true;
            }
        }
    }
}
