/*
 * Breakable scenery that shows each hit as a floating damage number and steps through damage
 * sprites until it is destroyed. On destruction it disables its collider, refreshes the collision
 * grid, leaves debris and removes itself. Start caches the renderer, collider and grid that the
 * damage handler relies on.
 */
using UnityEngine;
using Pathfinding;
public class DestroyableElement : MonoBehaviour
  {
    public float ObrazeniaZniszczenia = 40f;
    public int UdezenNaZmianeGrafiki = 2;
    public Sprite[] ElementyZniszczenia;
    public ESortingLayer WarstwaZniszczenia = ESortingLayer.SrodowiskoNiskie;
    public Sprite Zgliszcza;
    public bool LicznikZniszcenia;
    private SpriteRenderer Render;
    private Collider2D Kolider;
    private GridGraph Graf;
    /// <summary>
    /// Starts at -1 so the first stage shown is sprite 0.
    /// </summary>
    private int index = -1;
    private int IloscUderzeen;

    private void OnApplyDamage(Event_ApplyDmg _Dmg)
    {
      int Wyswietlane = (int) _Dmg.Obrazenia;
      if (_Dmg.IsCritical)
        LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString("s_critical") + " " + Wyswietlane.ToString(), 2, this.transform.position, EGuiColorTextCue.CriticalZadany);
      else
        LevelGui.LevelGUI.Instance.WyswietlTextCue(Wyswietlane.ToString(), this.transform.position, EGuiColorTextCue.ObrazeniaZadane);
      // Without the counter, a hit above ObrazeniaZniszczenia destroys at once and weaker hits
      // each advance one sprite. Example with three sprites and 10-damage hits: hits one to three
      // show sprites 0, 1 and 2, and the fourth destroys.
      if (!this.LicznikZniszcenia)
      {
        if (_Dmg.Obrazenia > this.ObrazeniaZniszczenia)
          this.ZniszczElement();
        else if (this.ElementyZniszczenia == null || this.ElementyZniszczenia.Length == 0)
        {
          this.ZniszczElement();
        }
        else
        {
          ++this.index;
          if (this.index < this.ElementyZniszczenia.Length)
            this.Render.sprite = this.ElementyZniszczenia[this.index];
          else
            this.ZniszczElement();
        }
      }
      else
      {
        // In counter mode the damage amount is ignored. Every UdezenNaZmianeGrafiki hits advance
        // one stage, so with 2 and three sprites the eighth hit destroys.
        ++this.IloscUderzeen;
        if (this.IloscUderzeen < this.UdezenNaZmianeGrafiki)
          return;
        if (this.ElementyZniszczenia == null || this.ElementyZniszczenia.Length == 0)
        {
          this.ZniszczElement();
        }
        else
        {
          ++this.index;
          if (this.index < this.ElementyZniszczenia.Length)
          {
            this.Render.sprite = this.ElementyZniszczenia[this.index];
          }
          else
            this.ZniszczElement();
        }
        this.IloscUderzeen = 0;
      }
    }

    private void ZniszczElement()
    {
      Physics2D.raycastsHitTriggers = false;
      this.Kolider.enabled = false;
      this.Graf.UpdateArea(new GraphUpdateObject(this.Render.bounds));
      BloodMenager.Instance.SpawnElementNiszczony(this.transform.position, this.Zgliszcza, this.WarstwaZniszczenia);
      GameEvents.Broadcast<Vector3>("Event_OnElementNiszczonyDestroy", this.transform.position);
      ObjectPoolManager.DestroyPooled(this.gameObject, EPoolOptions.DontUsePool);
      Physics2D.raycastsHitTriggers = true;
    }

    private void Start()
    {
      this.Graf = LevelGenerator.Instance.GrafKolizji;
      this.Render = this.gameObject.GetComponent<SpriteRenderer>();
      this.Kolider = this.gameObject.GetComponent<Collider2D>();
    }
  }
