/*
 * A figure that keeps turning toward the player and shows a fading dialog when the player is near.
 * A turn starts when a non-trigger player collider enters or every AutoObrut seconds. It takes a
 * direction snapshot through GetKierunek and is eased each frame by ObrucDoGracza until the angle
 * stops changing. Separately, ObslugujText decides each frame whether the text fades in or out,
 * and AlphaText applies that to the text and its border. The dialog line is picked once in Start.
 */
using Enemies;
using UnityEngine;
using UnityEngine.UI;

namespace Elementy
{
   public class DziedekPortal : MonoBehaviour
  {
    public float SzybkoscObrotu = 0.2f;
    public float OffsetKonta;
    public Licznik AutoObrut = new Licznik(5f);
    public Transform ObiektObracany;
    public float DystansZblizenia = 3f;
    public float AlphaAmount = 2.1f;
    public Text WyswietlanyDialog;
    public Image Obramowka;
    public Licznik CzasTextu = new Licznik(10f);
    private Vector3 KierunekGracza;
    private bool Obracam;
    private Color TextColor;
    private Color ObramowkaColor;
    private float Alpha;
    private bool TextUp;
    private float ObramuwkaAlphaScale;

    /// <summary>
    /// Slerps the fixed fraction SzybkoscObrotu of the remaining angle per call, so the turn slows
    /// near the target. The turn counts as finished when the whole-degree z angle is the same
    /// before and after the step.
    /// </summary>
    public bool ObrucDoGracza(Vector3 dir)
    {
      bool Obrocony = false;
      Vector3 KatPrzed = this.ObiektObracany.rotation.eulerAngles;
      float KatDoGracza = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + this.OffsetKonta;
      Quaternion quaternion = Quaternion.Slerp(this.ObiektObracany.rotation, Quaternion.Euler(0.0f, 0.0f, KatDoGracza) , this.SzybkoscObrotu);
      Vector3 KatPo = quaternion.eulerAngles;
      this.ObiektObracany.rotation = quaternion;
      if ((int) KatPo.z == (int) KatPrzed.z)
        Obrocony = true;
      return Obrocony;
    }
    
    /// <summary>
    /// Flattened to the XY plane and normalised. It is captured once per turn, so a moving player
    /// is not followed until the next turn.
    /// </summary>
    public void GetKierunek()
    {
      Vector3 PozycjaGracza = PlayerControler.Instance.transform.position;
      Vector3 position = this.ObiektObracany.position;
      PozycjaGracza.z = 0.0f;
      position.z = 0.0f;
      this.KierunekGracza = PozycjaGracza - position;
      this.KierunekGracza = this.KierunekGracza.normalized;
    }
    
    /// <summary>
    /// While the player is near, the timer grows and the text shows until CzasTextu reports ready,
    /// then it fades even if the player stays. Stepping away resets the timer.
    /// </summary>
    private void ObslugujText()
    {
      Vector3 position1 = PlayerControler.Instance.transform.position;
      Vector3 position2 = this.ObiektObracany.position;
      position1.z = 0.0f;
      position2.z = 0.0f;
      float Dystans = Vector3.Distance(position1, position2);
      if (Dystans <= this.DystansZblizenia)
      {
        this.CzasTextu.CurrentValue += Time.deltaTime;
        if (this.CzasTextu.IsRedy)
          this.TextUp = false;
        else
          this.TextUp = true;
      }
      else
      {
        this.CzasTextu.CurrentValue = 0.0f;
        this.TextUp = false;
      }
      this.AlphaText();
    }
    
    /// <summary>
    /// Alpha moves toward 1 or 0 by deltaTime times AlphaAmount and is clamped; with 2.1 a full
    /// fade takes about 0.48 seconds.
    /// </summary>
    private void AlphaText()
    {
      int Kierunek = 1;
      if (!this.TextUp)
        Kierunek = -1;
      this.Alpha += Time.deltaTime * this.AlphaAmount * Kierunek;
      if (this.Alpha > 1f)
        this.Alpha = 1f;
      if (this.Alpha < 0.0f)
        this.Alpha = 0.0f;
      this.TextColor.a = this.Alpha;
      this.WyswietlanyDialog.color = this.TextColor;
      this.ObramowkaColor.a = this.Alpha * this.ObramuwkaAlphaScale;
      this.Obramowka.color = this.ObramowkaColor;
    }
    
    /// <summary>
    /// For a missing achievement it calls GameDebug.ThrowException with the key; 0 is returned only
    /// if that call returns.
    /// </summary>
    private int Av(string _Ach)
    {
      GameAchievement Ach = AchievementsSystem.Instance.GetAchievement(_Ach);
      if (Ach != null)
        return Ach.BierzacaWartosc;
      GameDebug.ThrowException("DziedekPortal: Achievement null: " + _Ach);
      return 0;
    }
    /// <summary>
    /// A Czarls player whose licznik_czrls_zabicie_razenroth counter is at most 1 gets the release
    /// line. Otherwise the line depends on the character, and types without a case keep the release
    /// line.
    /// </summary>
    private void UstawRodzajTextu()
    {
      int ZabiciaRazenrotha = this.Av("licznik_czrls_zabicie_razenroth");
      string _TextKey = LangMenager.Instance.GetLangString("g_dziad_uwolnienie");
      EPlayerType postacGracza = PlayerProfile.Instance.PostacGracza;
      if (ZabiciaRazenrotha <= 1 && postacGracza == EPlayerType.Czarls)
      {
        this.WyswietlanyDialog.text = _TextKey;
      }
      else
      {
        switch (postacGracza)
        {
          case EPlayerType.Czarls:
            _TextKey = LangMenager.Instance.GetLangString("g_dziad_gra_czarls_1");
            break;
          case EPlayerType.Ogniomistrz:
            _TextKey = LangMenager.Instance.GetLangString("g_dziad_gra_ogniomistrz_1");
            break;
          case EPlayerType.Szkieletor:
            _TextKey = LangMenager.Instance.GetLangString("g_dziad_gra_ty_szkielet_1");
            break;
          case EPlayerType.Gandalf:
            _TextKey = LangMenager.Instance.GetLangString("g_dziad_gra_ty_dziedek_1");
            break;
          case EPlayerType.Golem:
            _TextKey = LangMenager.Instance.GetLangString("g_dziad_gra_ty_golem_1");
            break;
        }
        this.WyswietlanyDialog.text = _TextKey;
      }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
      if (other.isTrigger)
        return;
      if (other.tag == "Gracz")
      {
        this.GetKierunek();
        this.Obracam = true;
      }
    }
    
    private void Start()
    {
      this.TextColor = this.WyswietlanyDialog.color;
      this.TextColor.a = 0.0f;
      // The border's editor alpha is kept as the scale AlphaText applies.
      this.ObramuwkaAlphaScale = this.Obramowka.color.a;
      this.ObramowkaColor = this.Obramowka.color;
      this.ObramowkaColor.a = 0.0f;
      this.WyswietlanyDialog.color = this.TextColor;
      this.UstawRodzajTextu();
    }

    private void Update()
    {
      this.ObslugujText();
      if (this.Obracam)
      {
        if (!this.ObrucDoGracza(this.KierunekGracza))
          return;
        this.Obracam = false;
      }
      else
      {
        this.AutoObrut.CurrentValue += Time.deltaTime;
        if (!this.AutoObrut.IsRedy)
          return;
        this.GetKierunek();
        this.Obracam = true;
        this.AutoObrut.CurrentValue = 0.0f;
      }
    }
  }
}
