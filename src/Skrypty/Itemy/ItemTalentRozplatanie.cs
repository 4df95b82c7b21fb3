/*
 * With chance SzansaNaTalent, each enemy death spawns the Talent prefab at the player and attaches
 * it to the player's transform.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentRozplatanie : MonoBehaviour
    {
        public GameObject Talent;
        public float SzansaNaTalent = 10f;
        public string TooltipTytol;
        public string TooltipOpis;
        public Sprite Ikona;

        void Awake()
        {
            GameEvents.AddListener<GameObject>("Event_OnEnemyDead", Event_OnEnemyDead);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject>("Event_OnEnemyDead", Event_OnEnemyDead);
        }

        public void Event_OnEnemyDead(GameObject _Enemy)
        {
            // The roll happens before the null check, so with no prefab assigned deaths still roll
            // but spawn nothing.
            bool szansa = GameHelper.SzansaProcentowa(SzansaNaTalent);
            if (szansa == false)
                return;
            if (Talent == null)
                return;
            GameObject talent = ObjectPoolManager.CreatePooled(Talent, PlayerControler.Instance.transform.position,Quaternion.identity,EPoolOptions.DontUsePool);
            // Parenting keeps the spawned object moving with the player instead of staying at its
            // spawn point.
            talent.transform.parent = PlayerControler.Instance.transform;
        }
    }
}
