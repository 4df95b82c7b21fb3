/*
 * Rewards consecutive bolt hits: each hit counts up in Licznik, a miss resets it, and reaching
 * IloscTrafien shows a buff and sets BuffActive. While the buff is armed, hits and misses are
 * ignored. The next Event_OnBoltBigCreateDamage then consumes the buff, clears the counter and
 * raises that damage by a helper-derived share.
 */
using UnityEngine;

namespace Itemy
{
    public class ItemTalentPrecyzja : MonoBehaviour
    {
        public int IloscTrafien = 3;
        public float DodatkoweObrazeniaProcent = 50f;
        /// <summary>
        /// Hits since the last miss or the last consumed buff.
        /// </summary>
        int Licznik;
        MixtureBar Buff;
        GameItem Item;
        public Sprite Ikona;
        public string Tytol;
        public string Opis;
        bool BuffActive;
        void Awake()
        {
            // The item and its buff bar are built once here and reused every time the buff is
            // shown.
            Item = new GameItem(Ikona,Tytol,Opis);
            Item.Obiket_Itemu = this.gameObject;
            Buff = new MixtureBar(Ikona, this.gameObject, 0f, false, Item);
            Licznik = 0;
            BuffActive = false;
            GameEvents.AddListener<GameObject>("Event_OnBoltHitEnemy", Event_OnBoltHitEnemy);
            GameEvents.AddListener<GameObject>("Event_OnBoltMissEnemy", Event_OnBoltHitMissEnemy);
            GameEvents.AddListener<Event_Value>("Event_OnBoltBigCreateDamage", Event_OnBoltBigCreateDamage);
        }
        void OnPrepareDestroy()
        {
            GameEvents.RemoveListener<GameObject>("Event_OnBoltHitEnemy", Event_OnBoltHitEnemy);
            GameEvents.RemoveListener<GameObject>("Event_OnBoltMissEnemy", Event_OnBoltHitMissEnemy);
            GameEvents.RemoveListener<Event_Value>("Event_OnBoltBigCreateDamage", Event_OnBoltBigCreateDamage);
        }

        public void Event_OnBoltBigCreateDamage(Event_Value _Value)
        {
            if (BuffActive == false)
                return;
            // Consuming the buff restores the starting state, so counting begins again from zero
            // at the next hit.
            Licznik = 0;
            BuffActive = false;
            Buff.Obiekt = null;
            _Value.Value += GameHelper.WartoscProcentowaZLiczby(_Value.Value, DodatkoweObrazeniaProcent);
        }

        public void Event_OnBoltHitMissEnemy(GameObject _Value)
        {
            // A miss while armed keeps the buff; otherwise it breaks the streak, e.g. with
            // IloscTrafien 3 the sequence hit, hit, miss, hit leaves Licznik at 1.
            if (BuffActive == true)
                return;
            Licznik = 0;
        }

        public void Event_OnBoltHitEnemy(GameObject _Value)
        {
            if (BuffActive == true)
                return;
            Licznik++;
            // The >= test means an IloscTrafien of 0 or 1 arms the buff on the first hit.
            // Buff.Obiekt is set before DodajBuff receives the bar.
            if(Licznik >= IloscTrafien)
            {
                Buff.Obiekt = this.gameObject;
                LevelGui.LevelNewGUIControler.Instance.DodajBuff(Buff);
                BuffActive = true;
            }
        }

    }
}
