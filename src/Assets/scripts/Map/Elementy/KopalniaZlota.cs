/*
 * Gold mine that is built the first time a non-trigger collider tagged Gracz enters its trigger;
 * building swaps its sprite, wakes an effect and plays a sound. Once built it listens to
 * Event_OnGoldAdd and raises each amount passed through that event by PrzyrostZlota, so 10 gold
 * becomes 11 with the default of 1.
 */
using UnityEngine;

namespace Elementy
{
    public class KopalniaZlota : MonoBehaviour
    {
        public int PrzyrostZlota = 1;
        public SpriteRenderer Render;
        public Sprite KopalniaWybudowana;
        public Specjalne.ParticleEffectBuffController EfektWybudowania;
        public AudioClip DzwiekWybudowania;
        
        bool Wybudowana;
        
        
        
        
        public void Wybuduj()
        {
            if (Wybudowana) return;
            Render.sprite = KopalniaWybudowana;
            EfektWybudowania.WakeUp();
            GameEvents.AddListener<Event_Int_Value>("Event_OnGoldAdd", Event_OnGoldAdd);
            GameSounds.PlaySound(DzwiekWybudowania, transform.position, false);
            Wybudowana = true;
        }
        
        // Use this for initialization
        void Start()
        {
            Wybudowana = false;
        }
        
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger) return;
            if (other.tag == "Gracz")
            {
                Wybuduj();
            }
        }

        void OnPrepareDestroy()
        {
            // The listener is added only on building, so an unbuilt mine has nothing to remove.
            if (Wybudowana == false) return;
            GameEvents.RemoveListener<Event_Int_Value>("Event_OnGoldAdd", Event_OnGoldAdd);
        }

        public void Event_OnGoldAdd(Event_Int_Value _Value)
        {
            int zloto = _Value.Value;
            zloto += PrzyrostZlota;
            _Value.Value = zloto;
        }
    }
}
