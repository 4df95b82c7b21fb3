/*
 * Rotates a laser around its point and damages the player along the beam at fixed intervals. Start
 * may reverse the spin, or fix one random angle when StalyKont is set. Each frame, Update advances
 * the angle, then the damage and sound timers. On each OdstepObrazen tick, ApplyDamagePlayer casts
 * a line PromienLasera long. MESSAGE_CREATE_ENEMEY_DAMAGE replaces Obrazenia from a monster damage
 * event.
 */
using UnityEngine;
using Elementy;
using Enemies;
namespace Elementy
{
public class Laser : MonoBehaviour {

	public Transform ObiektLasera;
	public float SzybkoscRotacji = 40f ;
	public float PromienLasera = 5f;
	public bool BijGracza = true;
	public bool BojPotwory = false;
	public int Obrazenia = 5;
	public bool StalyKont = false;
	public bool OgraniczCzasowowBicie = true;
	public Licznik OgraniczenieBicia;
	public AudioClip DzwiekPojawienia;
	private float AktualnyKont;
	public Licznik OdstepObrazen;

	/// <summary>
	/// Spaces out the hurt sound to once per second, even when damage ticks come faster.
	/// </summary>
	private Licznik OdstepDzwieku = new Licznik(1.0f);
	public AudioClip DzwiekObrazenGracza;

	private void ApplyDamagePlayer()
	{
		Vector3 Forward = GameHelper.KierunekZKonta(- AktualnyKont);
		Vector3 LaserStart = ObiektLasera.position;
		Vector3 LaserEnd = LaserStart + Forward * PromienLasera;
		
		// LinecastAll returns every collider on the segment, so one laser can hit more than one
		// object.
		RaycastHit2D[] trafienia = Physics2D.LinecastAll(LaserStart, LaserEnd);


		foreach (RaycastHit2D hit in trafienia) 
		{
			// Trigger colliders are skipped, so only solid bodies take damage.
			if (hit.collider.isTrigger)
				continue;
		
			if (BijGracza && hit.transform.tag == "Gracz")
			{
				float DMG = Obrazenia;
				Event_ApplyDmg MSG = new Event_ApplyDmg(DMG, EDamageTYpe.Czasowe,EZadajacyObrazenia.Zabijacz);
				MSG.ZadajacyObrazenia = null;
				// DontRequireReceiver lets the broadcast pass objects that have no OnApplyDamage
				// handler.
				hit.transform.gameObject.BroadcastMessage("OnApplyDamage",MSG,SendMessageOptions.DontRequireReceiver);
				if (OdstepDzwieku.IsRedy)
				{
					GameSounds.PlaySound(DzwiekObrazenGracza, PlayerControler.Instance.transform.position, false);
					// Resetting to zero restarts the one-second wait before the next hurt sound.
					OdstepDzwieku.CurrentValue = 0f;
				}
			}
			
		}
	
	}

	public void MESSAGE_CREATE_ENEMEY_DAMAGE(Event_MonsterPrepareDamage _Dmg)
	{
		if (_Dmg == null)
			return;
		
		// With CreateSelf, the current Obrazenia is scaled by the difficulty manager and kept at
		// least 1. For example, 5 scaled to 0.4 becomes 1, and 7.8 is cut to 7. Otherwise the
		// event's base damage replaces it.
		if (_Dmg.CreateSelf)
		{
			// Pobieramy obrazenia 
			float BazowaWartosc = (float)(Obrazenia);
			
			float Dmg = TrudnoscMenager.Instance.ObliczDMGPotwora(BazowaWartosc);
			
			if (Dmg < 1)
				Dmg = 1;
			
			Obrazenia = (int)(Dmg);
		}
		else
		{
			Obrazenia = (int)(_Dmg.BazoweObrazenia);
		}
		
		
		
	}
	
	void Start ()
	{
	
		GameSounds.PlaySound(DzwiekPojawienia, transform.position, false);
	
		// The int Random.Range excludes 3, giving 0, 1 or 2, so the spin reverses one time in
		// three.
		int rot = Random.Range(0, 3);
		if (rot == 1)
			SzybkoscRotacji *= -1;

		if (StalyKont)
		{
			// A fixed laser gets one random whole angle from 0 to 359, set once.
			int rd = Random.Range(0, 360);
			AktualnyKont = rd;
			
			ObiektLasera.rotation = Quaternion.Euler(AktualnyKont, 90f, 0f);
		}


	
	}
	
	
	void Update ()
    {

        //  Obsługa Rotacji Lasera




        if (!StalyKont)
        {
            AktualnyKont += SzybkoscRotacji * Time.deltaTime;

            float qKont = Mathf.Abs(AktualnyKont);
            if (qKont > 360f) { qKont = 0f; }
            if (qKont < 0f) { qKont = 360f; }

            ObiektLasera.rotation = Quaternion.Euler(AktualnyKont, 90f, 0f);
        }


        //  Zadaje obrazenia co Odstep Czasu

        if (OgraniczCzasowowBicie)
        {
            // Once OgraniczenieBicia reports ready, Update returns here every frame. From then on,
            // the damage and sound timers stop advancing.
            OgraniczenieBicia.CurrentValue += Time.deltaTime;

            if (OgraniczenieBicia.IsRedy)
            {
                return;
            }

        }

        OdstepObrazen.CurrentValue += Time.deltaTime;
        if (OdstepObrazen.IsRedy)
        {
            ApplyDamagePlayer();
            // The interval restarts after each damage pass, so hits land about once per
            // OdstepObrazen period.
            OdstepObrazen.CurrentValue = 0f;
        }




        OdstepDzwieku.CurrentValue += Time.deltaTime;

	
	
	}
	
} // public class Laser : MonoBehaviour
}
//        Elementy
