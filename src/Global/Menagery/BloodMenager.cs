/*
 * Spawns blood and gore decorations through one scene-wide BloodMenager that Instance finds
 * lazily. Dirt stains are handed off: SpawnujBrud creates a chosen spawner prefab and passes it a
 * ZestawBrudow set, position, sorting layer and scale. Corpse chunks and destroyed-element
 * splashes are built here from the ZwlokiPotwora and ElementNiszczony prefabs, each given a random
 * depth from ZMenager, a sprite, colour and sorting layer, and parented under this object.
 */
using UnityEngine;

[System.Serializable]
public class ZestawBrudow
{
	public string Nazwa="";
	public Sprite[] Brudy=null;
	public GameObject[] Efekty=null;

	public GameObject[] EfektJednorazowy=null;

	public int ID=0;

	//Okresla, czy indexy brudow i efektow sie zgadzaja, jezeli tak, to ilosc efektow powinna byc taka sama jak brudu
	public bool IndexEfektyJakBrudu=false;
}

public class BloodMenager : MonoBehaviour
{
	/// <summary>
	/// Cached instance, filled on the first Instance access.
	/// </summary>
	private static BloodMenager ObiectInstance;

	public GameObject ElementNiszczony;
	public GameObject ZwlokiPotwora;
	public GameObject BrudCue;

	public GameObject[] BrudSpawners;
	public ZestawBrudow[] ZestawyBrudu;
	
	//Singleton, by uzyskac do niego dostep
	public static BloodMenager Instance
	{
		get
		{
			if(ObiectInstance==null)
			{
				// The scene is searched only while the cache is empty; later calls return the
				// cached object.
				ObiectInstance= FindObjectOfType < BloodMenager > () as BloodMenager;
				if(ObiectInstance==null)
				{
					GameDebug.ThrowException("Nie Znalazlem obiketu: ElementDataBase");
				}
			}
			return ObiectInstance;
		}
	}

	public void SpawnujBrud(Vector3 _Pozycja, int _Zestawbrudu, int _BrudSpawner, ESortingLayer _Warstwa, float _Skala)
	{
		// Passes false, so the spawner's destroy-after-time flag is left as the prefab has it.
		SpawnujBrud (_Pozycja, _Zestawbrudu, _BrudSpawner, _Warstwa, _Skala, false);
	}

	public void SpawnujBrud(Vector3 _Pozycja, int _Zestawbrudu, int _BrudSpawner, ESortingLayer _Warstwa, float _Skala,bool _NiszczPoCzasie)
	{
		// Both indices are checked against the array lengths before anything is created; if either
		// check fails, GameDebug throws and nothing is spawned.
		if (BrudSpawners != null && BrudSpawners.Length > _BrudSpawner) {
			if (ZestawyBrudu != null && ZestawyBrudu.Length > _Zestawbrudu) {
				ZestawBrudow Zestaw = ZestawyBrudu [_Zestawbrudu];

				GameObject Obiekt= ObjectPoolManager.CreatePooled(BrudSpawners[_BrudSpawner], _Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
				BrudSpawner spawner= Obiekt.GetComponent<BrudSpawner>();
				spawner.Pozycja = _Pozycja;
				spawner.Zestaw = Zestaw;
				spawner.Warstwa = _Warstwa;
				spawner.Skala = _Skala;
				// The flag is only ever set to true here, so when false the spawner keeps its
				// prefab value.
				if(_NiszczPoCzasie==true)
				{
					spawner.NiszczPoCzasie=true;
				}
			} else {
				GameDebug.ThrowException ("BloodMenager: Ln 97: Brak zestawow do spawnowania");
			}
		} else {
			GameDebug.ThrowException ("BloodMenager: Ln 95: Brak brudow do spawnowania");
		}
	}

	//Spawnuje zwloki potworowi tworzac nowa plame
	public void SpawnZwlokPotwora(Vector3 _Pozycja, Sprite[] _Sprite, ESortingLayer _Layer, Bounds _Bound, float _Scale,Vector3 _Rotacja,Color _Kolor, bool _NiszczPoCzasie=false)
	{
		if (_Sprite == null)
			return;
			
		// Works on a copy so each used sprite can be removed, and no sprite repeats within one
		// corpse.
		System.Collections.Generic.List<Sprite> lista= new System.Collections.Generic.List<Sprite>();
		for(int i=0;i<_Sprite.Length;i++)
		{
			lista.Add(_Sprite[i]);
		}
		
		Vector3 Pozycja= _Pozycja;
		
		// The loop below spawns ilosc+1 chunks. With 5 sprites the draw is 2 to 4, giving 3 to 5
		// chunks. The clamp to Length-1 keeps the number of chunks no greater than the sprites
		// available, since each chunk removes one from lista.
		int ilosc= Random.Range(2, _Sprite.Length);
		if(ilosc>=_Sprite.Length)
		{
			ilosc=_Sprite.Length-1;
		}
		
		for(int i=0;i<=ilosc;i++)
		{
			// Each chunk gets its own random depth.
			Pozycja.z= ZMenager.Instance.Z_Random;
			Vector3 pos= GameHelper.RandomRotateZ_360();
			Vector3 Pos=pos;
			Pos=pos;
			GameObject Um= ObjectPoolManager.CreatePooled(ZwlokiPotwora,Pozycja,Quaternion.Euler(Pos),EPoolOptions.DontUsePool);
			Um.transform.localScale= new Vector3(_Scale, _Scale, 1);
			SpriteRenderer Renderer= Um.GetComponent<SpriteRenderer>();
			
			int indes= Random.Range(0,lista.Count);
			Renderer.sprite= lista[indes];
			lista.RemoveAt(indes);
			
			Renderer.color= _Kolor;
			Renderer.sortingLayerName= LayerHelper.SortLayerToString(_Layer);
			
			Um.transform.parent= this.transform;
			
			// Only the collider is added at runtime; the Rigidbody2D is read from the prefab.
			Um.AddComponent<CircleCollider2D>();
			Vector2 Kierunek= GameHelper.LosowyKierunek360();
			
			Rigidbody2D rb2= Um.GetComponent<Rigidbody2D>();
			// Pushes each chunk in a random direction with a force between 50 and 300, so the
			// pieces scatter.
			rb2.AddForce(Kierunek*(Random.Range(50f,300f)));
			
			if(_NiszczPoCzasie==true)
			{
				Brudy.DrudDestroyerAfterTime Skrypt= Um.AddComponent<Brudy.DrudDestroyerAfterTime>();
				// With this flag each chunk gets a destroyer component with a 15 second lifetime.
				Skrypt.CzasZycia=15f;
			}
		}
	}

	//Tworzy niezbyt kontrolowane efekty krwi
	public void SpawnElementNiszczony(Vector3 _Pozycja, Sprite _Sprite, ESortingLayer _Layer,float _Scale,Vector3 _Rotacja,Color _Kolor)
	{
		SpawnElementNiszczony_Base (_Pozycja, _Sprite, _Layer, _Scale, true, _Rotacja, _Kolor);
	}
	
	//Tworzy efekty krwi z podana rotacja. Okresla docelowa skale
	public void SpawnElementNiszczony(Vector3 _Pozycja, Sprite _Sprite, ESortingLayer _Layer,float _Scale,Vector3 _Rotacja)
	{
		// Passing true makes the base method use the given rotation; the overloads without a
		// rotation pass false and get a random Z rotation instead.
		SpawnElementNiszczony_Base (_Pozycja, _Sprite, _Layer, _Scale, true, _Rotacja, Color.white);
	}
	
	public void SpawnElementNiszczony(Vector3 _Pozycja, Sprite _Sprite, ESortingLayer _Layer)
	{
		SpawnElementNiszczony_Base (_Pozycja, _Sprite, _Layer, 1, false, Vector3.zero, Color.white);
	}
	
	public void SpawnElementNiszczony(Vector3 _Pozycja, Sprite _Sprite, ESortingLayer _Layer, float _Scale)
	{
		SpawnElementNiszczony_Base (_Pozycja, _Sprite, _Layer, _Scale, false, Vector3.zero, Color.white);
	}

	private void SpawnElementNiszczony_Base(Vector3 _Pozycja, Sprite _Sprite, ESortingLayer _Layer,float _Scale,bool _RotEnabled,Vector3 _Rotation,Color _Kolor)
	{
		if (_Sprite == null)
			return;
		
		Vector3 Pozycja= _Pozycja;
		// A random depth from ZMenager is applied before spawning.
		Pozycja.z= ZMenager.Instance.Z_Random;
		
		Vector3 Rot=_Rotation;
		if(_RotEnabled==false)
		{
			Rot=GameHelper.RandomRotateZ_360();
		}
		
		GameObject Obiekt=ObjectPoolManager.CreatePooled(ElementNiszczony,Pozycja,Quaternion.Euler(Rot),EPoolOptions.DontUsePool);
		// Z scale stays 1, so only the sprite's plane is scaled.
		Obiekt.transform.localScale=new Vector3(_Scale, _Scale, 1);
		SpriteRenderer SprRenderer= Obiekt.GetComponent<SpriteRenderer>();
		SprRenderer.sprite=_Sprite;
		SprRenderer.color=_Kolor;
		SprRenderer.sortingLayerName= LayerHelper.SortLayerToString(_Layer);
		// Parenting groups every splash under the manager object.
		Obiekt.transform.parent= this.transform;
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
