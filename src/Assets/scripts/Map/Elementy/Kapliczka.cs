/*
 * Shrine that gives the player one item the first time a non-trigger collider tagged Gracz enters
 * its trigger; the item is looked up in Start by KluczItemu. On that first contact it plays a
 * sound, adds the item and its buff icon, stops its particle loops and switches to the taken
 * sprite. It is marked as taken even when the item lookup failed and an exception is reported.
 */
using UnityEngine;
using LevelGui;

namespace Elementy
{
    public class Kapliczka : MonoBehaviour
    {
       public string KluczItemu;
       public Sprite KapliczkaWzieta;
       public AudioClip Dzwiek;

       
       
       
       
        GameItem Item;
        bool IsWzieta=false;
        SpriteRenderer Render;
        
        
        private void WylaczEfekty()
        {
            ParticleSystem[] psystems = gameObject.GetComponentsInChildren<ParticleSystem>();
            if (psystems != null && psystems.Length > 0)
            {
                for (int i = 0; i < psystems.Length; i++)
                {
                    // Looping is switched off instead of stopping the systems, so particles
                    // already emitted can finish.
                    psystems[i].loop = false;
                }
            }
        }
        
        void Start()
        {
            Render = gameObject.GetComponent<SpriteRenderer>();
            Item = ItemsGenerator.Instance.PobierzItemOKluczu(KluczItemu);
        }
        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.isTrigger) return;
            if (IsWzieta) return;
            if(other.tag=="Gracz")
            {
                if (Item != null)
                {
                    GameSounds.PlaySound(Dzwiek, this.transform.position);
                    GameObject BufObj = PlayerControler.Instance.DodajItem(Item, false, false);
                    LevelNewGUIControler.Instance.DodajBuff(Item.InterfaceIcon, BufObj, 0, false, Item);
                    WylaczEfekty();             
                    Render.sprite = KapliczkaWzieta;                
                }
                else
                {
                    GameDebug.ThrowException("Kapliczka: Ln: 62 Item jest NULL: " + KluczItemu);
                }
                IsWzieta = true;
            }
        }
    }
}
