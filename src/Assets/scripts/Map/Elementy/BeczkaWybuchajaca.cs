/*
 * An explosive map element that, once initialised, blows up on any OnApplyDamage message. It
 * damages targets within PromienObrazen, spawns optional objects and player debuffs, then removes
 * itself from the collision grid and the scene and plays ClipObrazen. ZabijajWszystko chooses
 * between hitting monsters, bosses and the player, or only the player; both paths price each hit
 * through PobierzObrazenia. Damage to the player and every debuff wait on the
 * Event_OnZabijaczBombHitPlayer broadcast, and a nonzero Value left in it skips them. Start must
 * run before a hit counts.
 */
using System.Collections.Generic;
using Enemies;
using LevelGui;
using Pathfinding;
using UnityEngine;
namespace Elementy
{
   public class BeczkaWybuchajaca : MonoBehaviour
  {
    public float ObrazeniaWybuchu = 200f;
    public float MinimalneObrazenia = 100f;
    public bool ZabijajWszystko = true;
    public float PromienObrazen = 3.5f;
    public bool ObrazeniaZalezneOdOdleglosci = true;
    public bool SpawnujZgliszcza = true;
    public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
    public Sprite Zgliszcza;
    public SpriteRenderer Render;
    public Collider2D Kolider;
    [Tooltip("TRUE - kiedy obiekt jest niszczony zadaje obrazenia")]
    public bool BijPrzyNiszceniu = true;
    [Tooltip("TRUE - kiedy obiekt jest niszczony spawnuje na siebie dodatkowe obiekty")]
    public bool SpawnujObiekty;
    public List<GameObject> Obiekty = new List<GameObject>();
    [Tooltip("TRUE - kiedy obiekt jest niszczony zuca na gracza debufy")]
    public bool ZucajDebufyNaGracza;
    public List<GameObject> Debufy = new List<GameObject>();
    public AudioClip ClipObrazen;
    /// <summary>
    /// Collision grid taken from the level generator in Start; ZniszczElement updates it where the
    /// sprite stood.
    /// </summary>
    private GridGraph Graf;
    /// <summary>
    /// Keeps OnApplyDamage inert until Start has fetched Graf, which the teardown needs.
    /// </summary>
    private bool isInit;
    
    /// <summary>
    /// Any damage message sets off the whole explosion; the amount carried in _Dmg is not read.
    /// </summary>
    private void OnApplyDamage(Event_ApplyDmg _Dmg)
    {
      if (!this.isInit)
        return;
      if (this.BijPrzyNiszceniu)
      {
        if (this.ZabijajWszystko)
          this.BijWszytskich();
        else
          this.BijGracza();
      }
      this.SpawnujObiektyZwykle();
      this.SpawnujDebufy();
      this.ZniszczElement();
      GameSounds.PlaySound(this.ClipObrazen, this.transform.position, false);
    }

    /// <summary>
    /// Spawns each non-null entry of Obiekty at the barrel's x and y, each with a fresh Z_Random
    /// depth, without the pool.
    /// </summary>
    private void SpawnujObiektyZwykle()
    {
      if (!this.SpawnujObiekty || this.Obiekty == null)
        return;
      Vector3 _Pozycja = this.transform.position;
      for (int index = 0; index < this.Obiekty.Count; ++index)
      {
        _Pozycja.z = ZMenager.Instance.Z_Random;
        GameObject gameObject = this.Obiekty[index];
        if (gameObject != null)
          ObjectPoolManager.CreatePooled(gameObject, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
      }
    }
    
    /// <summary>
    /// Debuffs land only when no listener vetoes the hit and the player is within PromienObrazen.
    /// Each copy starts at the player's position and is parented to the player so it follows them.
    /// This does not depend on BijPrzyNiszceniu.
    /// </summary>
    private void SpawnujDebufy()
    {
      if (!this.ZucajDebufyNaGracza || this.Debufy == null)
        return;
      Event_Int_Value _Obiekt = new Event_Int_Value(0);
      GameEvents.Broadcast<Event_Int_Value>("Event_OnZabijaczBombHitPlayer", _Obiekt);
      if (_Obiekt.Value != 0)
        return;
      Vector3 _Pozycja = PlayerControler.Instance.transform.position;
      Vector3 position = this.transform.position;
      if (Vector3.Distance(_Pozycja, position) > this.PromienObrazen)
        return;
      for (int index = 0; index < this.Debufy.Count; ++index)
      {
        _Pozycja.z = ZMenager.Instance.Z_Random;
        GameObject _Obj = this.Debufy[index];
        if (_Obj != null)
          ObjectPoolManager.CreatePooled(_Obj, _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool).transform.parent = PlayerControler.Instance.transform;
      }
    }
    
    /// <summary>
    /// Difficulty-scaled damage, with optional linear falloff clamped between the scaled minimum
    /// and the full value, then truncated to a whole number. Example, if scaling leaves 200 and 100
    /// and the radius is 3.5: at 0.7 units (1 - 0.2) * 200 = 160; at 3.0 units about 28.6 is raised
    /// to 100. Beyond the radius the raw value is negative and also clamps to the minimum.
    /// </summary>
    public float PobierzObrazenia(Vector2 _PozycjaCelu)
    {
      float _TrudnoscManagerObrazenia = TrudnoscMenager.Instance.ObliczDMGPotwora(this.ObrazeniaWybuchu);
      float _Wynik = _TrudnoscManagerObrazenia;
      if (this.ObrazeniaZalezneOdOdleglosci)
      {
        float _Minimalne = TrudnoscMenager.Instance.ObliczDMGMinimalnePotwora(this.MinimalneObrazenia);
        float _Odleglosc = Vector2.Distance(this.transform.position, _PozycjaCelu);
        float _Obrazenia = (1f - _Odleglosc / this.PromienObrazen) * _TrudnoscManagerObrazenia;
        _Wynik = (int) Mathf.Clamp(_Obrazenia, _Minimalne, _TrudnoscManagerObrazenia);
      }
      return (int) _Wynik;
    }

    /// <summary>
    /// Trigger hits are off for physics queries during teardown and restored at the end. The
    /// collider is disabled before the grid update over the sprite bounds so the rebuilt area no
    /// longer counts this obstacle.
    /// </summary>
    private void ZniszczElement()
    {
      Physics2D.raycastsHitTriggers = false;
      this.Kolider.enabled = false;
      this.Graf.UpdateArea(new GraphUpdateObject(this.Render.bounds));
      if (this.SpawnujZgliszcza)
        BloodMenager.Instance.SpawnElementNiszczony(this.transform.position, this.Zgliszcza, this.WarstwaZniszczenia);
      GameEvents.Broadcast<Vector3>("Event_OnElementNiszczonyDestroy", this.transform.position);
      ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
      Physics2D.raycastsHitTriggers = true;
    }
    
    /// <summary>
    /// Checks each non-trigger collider on LayerHelper.DestroyableALL within the radius by tag.
    /// Potwor and Boss take uncapped damage, Gracz goes through the veto and a cap, and any other
    /// tag is ignored.
    /// </summary>
    private void BijWszytskich()
    {
      Vector2 Pozycja = this.transform.position;
      Collider2D[] collider2DArray = Physics2D.OverlapCircleAll(Pozycja, this.PromienObrazen, LayerHelper.DestroyableALL);
      foreach (Collider2D collider2D in collider2DArray)
      {
        if(!collider2D.isTrigger)
        {
          if (collider2D.tag == "Potwor" || collider2D.tag == "Boss")
          {
            float Obrazenia = this.PobierzObrazenia(collider2D.gameObject.transform.position);
            EDamageTYpe _Typ = EDamageTYpe.Bomba;
            EZadajacyObrazenia _Zadajacy = EZadajacyObrazenia.Zabijacz;
            Event_ApplyDmg _Dmg = new Event_ApplyDmg(Obrazenia, _Typ, _Zadajacy) {
              ZadajacyObrazenia = this.gameObject
            };
            collider2D.gameObject.BroadcastMessage("OnApplyDamage", _Dmg, SendMessageOptions.DontRequireReceiver);
          }
          else if (collider2D.tag == "Gracz")
          {
            Event_Int_Value eIntValue = new Event_Int_Value(0);
            GameEvents.Broadcast<Event_Int_Value>("Event_OnZabijaczBombHitPlayer", eIntValue);
            if (eIntValue.Value == 0)
            {
              float Obrazenia = this.PobierzObrazenia(collider2D.gameObject.transform.position);
              EDamageTYpe _Typ = EDamageTYpe.Bomba;
              EZadajacyObrazenia _Zadajacy = EZadajacyObrazenia.Zabijacz;
              Event_ApplyDmg _Dmg = new Event_ApplyDmg(Obrazenia, _Typ, _Zadajacy) {
                ZadajacyObrazenia = this.gameObject
              };
              // Player damage is capped at what WartoscProcentowaZLiczby returns for the player's
              // fixed life value and 25, however close the player stands.
              float MaksymalneObrazenia = GameHelper.WartoscProcentowaZLiczby(PlayerControler.Instance.MojeStatystyki.Zycie.FixedWartosc, 25f);
              if (_Dmg.Obrazenia > MaksymalneObrazenia)
                _Dmg.Obrazenia = MaksymalneObrazenia;
              collider2D.gameObject.BroadcastMessage("OnApplyDamage", _Dmg, SendMessageOptions.DontRequireReceiver);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Same player branch as BijWszytskich, but the overlap uses LayerHelper.DestroyableForMonster
    /// and monsters are untouched.
    /// </summary>
    private void BijGracza()
    {
      Vector2 Pozycja = this.transform.position;
      Collider2D[] collider2DArray = Physics2D.OverlapCircleAll(Pozycja, this.PromienObrazen, LayerHelper.DestroyableForMonster);
      foreach (Collider2D collider2D in collider2DArray)
      {
        if(!collider2D.isTrigger && collider2D.tag == "Gracz")
        {
          Event_Int_Value eIntValue = new Event_Int_Value(0);
          GameEvents.Broadcast<Event_Int_Value>("Event_OnZabijaczBombHitPlayer", eIntValue);
          if (eIntValue.Value == 0)
          {
            float Obrazenia = this.PobierzObrazenia(collider2D.gameObject.transform.position);
            EDamageTYpe _Typ = EDamageTYpe.Bomba;
            EZadajacyObrazenia _Zadajacy = EZadajacyObrazenia.Zabijacz;
            Event_ApplyDmg _Dmg = new Event_ApplyDmg(Obrazenia, _Typ, _Zadajacy) {
              ZadajacyObrazenia = this.gameObject
            };
            float MaksymalneObrazenia = GameHelper.WartoscProcentowaZLiczby(PlayerControler.Instance.MojeStatystyki.Zycie.FixedWartosc, 25f);
            if (_Dmg.Obrazenia > MaksymalneObrazenia)
              _Dmg.Obrazenia = MaksymalneObrazenia;
            collider2D.gameObject.BroadcastMessage("OnApplyDamage", _Dmg, SendMessageOptions.DontRequireReceiver);
          }
        }
      }
    }

    private void Start()
    {
          this.Graf = LevelGenerator.Instance.GrafKolizji;
          this.isInit = true;
    }
    
  }
}
