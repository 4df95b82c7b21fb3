/*
 * Healing fire that restores life or energy every OdstepLeczenia seconds while the player's
 * non-trigger collider stays inside its trigger. Each heal comes with a sound, an optional effect
 * attached to the player and a text cue. Entering wakes the approach particle effect and leaving
 * puts it to sleep.
 */
using Specjalne;
using UnityEngine;
namespace Elementy
{
   public class ElOgniskoLeczace : MonoBehaviour
  {
    [Tooltip("TRUE - leczy zycie, False - leczy mane")]
    public bool LeczZycie = true;
    public int Wartoscleczenia = 3;
    public float OdstepLeczenia = 5f;
    public AudioClip DzwiekLeczenia;
    public GameObject EfektLeczenia;
    public ParticleEffectBuffController EfektPodejscia;
    public KomunikatGUI Komunikat;
    private float CurrentTime;
    private bool graczwpoblizu;

    private void WyswietlKomunikat(int wartosc)
    {
      if (this.Komunikat == null)
        return;
      // Shows the localised message followed by the amount, for example "+3", using the cue id and
      // colour from Komunikat.
      LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(this.Komunikat.Komunikat) + " +" + wartosc.ToString(), this.Komunikat.TextCueID, this.transform.position, this.Komunikat.Kolor);
    }

    private void EfektWygaszeniaOgnia(bool _Wygas)
    {
      if (this.EfektPodejscia == null)
        return;
      if (_Wygas)
        this.EfektPodejscia.WakeUp();
      else
        this.EfektPodejscia.Sleep();
    }

    private void Lecz()
    {
      if (this.LeczZycie)
        PlayerProfile.Instance.StatystykiGracza.DodajZycie(this.Wartoscleczenia);
      else
        PlayerProfile.Instance.StatystykiGracza.DodajEnergie(this.Wartoscleczenia);
      if (this.EfektLeczenia != null)
        ObjectPoolManager.CreatePooled(this.EfektLeczenia, PlayerControler.Instance.transform.position, Quaternion.identity, EPoolOptions.DontUsePool).transform.parent = PlayerControler.Instance.transform;
      GameSounds.PlaySound(this.DzwiekLeczenia, this.transform.position, false);
      this.WyswietlKomunikat(this.Wartoscleczenia);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
      if (other.isTrigger)
        return;
      if (other.tag == "Gracz")
      {
        this.EfektWygaszeniaOgnia(true);
        this.graczwpoblizu = true;
      }
    }
    
    private void OnTriggerExit2D(Collider2D other)
    {
      if (other.isTrigger)
        return;
      if (other.tag == "Gracz")
      {
        this.EfektWygaszeniaOgnia(false);
        this.graczwpoblizu = false;
      }
    }

    private void Start()
    {
      this.CurrentTime = 0.0f;
      this.graczwpoblizu = false;
    }

    /// <summary>
    /// The first heal comes a full interval after entering. Leaving does not reset CurrentTime, so
    /// partial progress carries over to the next visit.
    /// </summary>
    private void Update()
    {
      if (!this.graczwpoblizu)
        return;
      this.CurrentTime += Time.deltaTime;
      if (this.CurrentTime < this.OdstepLeczenia)
        return;
      this.Lecz();
      this.CurrentTime = 0.0f;
    }
  }
}
