/*
 * A timed damage area. Every OdstepAplikacjiObrazen seconds, ZadajObrazenia hits each solid
 * collider tagged ElementNiszczony, Potwor or Boss within PromienObrazen. PobierzObrazenia sets
 * each hit's amount from distance falloff and a critical roll. After CzasZycia the object removes
 * itself once its particle systems have stopped.
 */
using UnityEngine;

public class PlayerAoe : MonoBehaviour 
{
	public float CzasZycia = 4;
	public float Obrazenia = 20;
	public float MinimalneObrazenia = 1;
	public float OdstepAplikacjiObrazen = 1;
	public float PromienObrazen = 2;
	
	public AudioClip DzwiekPojawienia;
	
	public bool ObrazeniaZalezneOdOdleglosci = true;
	
	private Transform Pozycja;
	
	private float BierzacyCzas;
	private float CalkowityCzas;
	
	private ParticleSystem[] Efekty;
	
	[System.NonSerialized]
	public float SzansanaObrazeniaKrytyczne = 0;
	[System.NonSerialized]
	public float ObrazeniaKrytyczne = 0;
	
	
	/// <summary>
	/// The values are copied once at creation, so later stat changes do not affect an area that
	/// already exists.
	/// </summary>
	void Initialize()
	{
		PlayerStatistic _plStat = PlayerProfile.Instance.StatystykiGracza.StatystykiGracza;
		SzansanaObrazeniaKrytyczne = _plStat.SzansaNaKrytyczne.FixedWartosc;
		ObrazeniaKrytyczne = _plStat.ObrazeniaKrytyczne.FixedWartosc;
	}
	
	public void PobierzObrazenia(Vector3 _PozycjaCelu,Event_ApplyDmg _Dmg)
	{ 
		float _obrazeniaAoe = Obrazenia;
		
		// Zalezoność od odleglości
		if(ObrazeniaZalezneOdOdleglosci == true)
		{
			Vector3 _ptemp = Pozycja.position;
			_ptemp.z = 0.0f;
			Vector3 _cel_temp = _PozycjaCelu;
			_cel_temp.z = 0.0f;
			
			float _distance = Vector3.Distance(_ptemp,_cel_temp);
			// Linear falloff cut to whole numbers. With Obrazenia 20 and radius 2, a target 0.5
			// away takes (1 - 0.25) * 20 = 15; one at the edge computes 0 and is raised to
			// MinimalneObrazenia.
			float _aooAdj = 1.0f - _distance / PromienObrazen;
			_aooAdj = _aooAdj * Obrazenia;
			float _ffAdj = Mathf.Clamp(_aooAdj,MinimalneObrazenia,Obrazenia);
			_ffAdj = (int) _ffAdj;
			_obrazeniaAoe = _ffAdj;
		}
		
		// Statystyki Krytyków 
		if(SzansanaObrazeniaKrytyczne != 0)
		{
			// A zero chance skips the roll. On a crit, the bonus is truncated to an int before
			// being added.
			bool _kryt = GameHelper.SzansaProcentowa(SzansanaObrazeniaKrytyczne);
			if(_kryt == true)
			{
				_obrazeniaAoe = _obrazeniaAoe + (int)GameHelper.WartoscProcentowaZLiczby(_obrazeniaAoe,ObrazeniaKrytyczne);
				_Dmg.IsCritical = true;
			}
		}
		
		_Dmg.Obrazenia = (int)_obrazeniaAoe;
		
		
	}
	
	public void ZadajObrazenia()
	{
		var _array = Physics2D.OverlapCircleAll(Pozycja.position,PromienObrazen);
		foreach(var col in _array)
		{
			if(col.isTrigger == true)
			{
				continue;	
			}
			
			if(col.tag == "ElementNiszczony" || col.tag == "Potwor"|| col.tag == "Boss" )
			{
				// PobierzObrazenia overwrites the 1 passed here with the final amount.
				Event_ApplyDmg _dmg = new Event_ApplyDmg(1,EDamageTYpe.Czasowe,EZadajacyObrazenia.Gracz);
				PobierzObrazenia(col.transform.position,_dmg);
				_dmg.ZadajacyObrazenia = PlayerControler.Instance.gameObject;
				
				col.gameObject.BroadcastMessage("OnApplyDamage",_dmg,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	// Use this for initialization
	void Awake () 
	{
		Initialize();
		Pozycja = transform;
		Efekty = gameObject.GetComponentsInChildren<ParticleSystem>();
	}
	
	void Start()
	{
		GameSounds.PlaySound(DzwiekPojawienia,Pozycja.position,false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		BierzacyCzas+=Time.deltaTime;
		CalkowityCzas+=Time.deltaTime;
		
		// The first hit lands one interval after spawn, not at once.
		if(BierzacyCzas >= OdstepAplikacjiObrazen)
		{
			ZadajObrazenia();
			BierzacyCzas = 0f;
		}
		
		if(CalkowityCzas >= CzasZycia)
		{
			// Damage keeps ticking while waiting. The object is removed on the first frame every
			// particle system reports isStopped, or at once if there are none.
			if(Efekty != null && Efekty.Length > 0 )
			{
				bool _running = true;
				
				for(int i=0;i<Efekty.Length;i++)
				{
					if(Efekty[i].isStopped == false)
					{
						_running = false;	
					}
				}
				if(_running == true)
				{
					ObjectPoolManager.DestroyPooled(gameObject,EPoolOptions.DontUsePool);	
				}
				
			}
			else
			{
				ObjectPoolManager.DestroyPooled(gameObject,EPoolOptions.DontUsePool);
			}
			
		}
	}
}
