/*
 * Hands out Z values used as draw depth for 2D objects. The counters behind Z_1 to Z_4 give
 * successive values 1/100000, 2/100000 and so on. SortMonster re-stacks registered monsters by
 * size, and CreateZFromPosition derives depth from X and Y. Initialize zeroes the counters and
 * clears the sorted list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// CompareTo puts larger Wartosc first, so List.Sort gives descending size.
/// </summary>
public class SortedMonster : System.IComparable {
	
		public float Wartosc;
		public GameObject Obiekt;
			
		public SortedMonster(float _var,GameObject _ob)
		{
			Wartosc = _var;
			Obiekt = _ob;
		}
				
		public int CompareTo(object obj) 
		{
			SortedMonster Temp=obj as SortedMonster;
			if (this.Wartosc>Temp.Wartosc)
				return -1; 
			else if(this.Wartosc==Temp.Wartosc)
				return(0); 
			else 
				return(1);   
		} 
}

public class ZMenager : MonoBehaviour 
{
	public const string MENAGER_NAME = "ZMenager";
			
	public const float PAR_X = 5000f;
	public const float PAR_Y = 3000f;
	public const float Z_UNIT = 100000f;

	private static ZMenager ObiectInstance;

	
	private int z_1;
	public  int z_2;
	private int z_3;
	private int z_4;
	
	public List<SortedMonster> PotworySortowane = new List<SortedMonster>();
	
	public static ZMenager Instance
	{
		get
		{
			if(ObiectInstance == null)
			{
				ObiectInstance = FindObjectOfType(typeof(ZMenager)) as ZMenager;
				
				if(ObiectInstance == null)
				{
					var instancego =new GameObject(MENAGER_NAME); 
					ObiectInstance = instancego.AddComponent<ZMenager>();
				}
				
				// Instance now returns the stored reference, so Initialize does not recurse.
				Initialize();
			}
			
			return ObiectInstance;
		}
	}
	
	public float Z_Random
	{
		get
		{
			// The integer range 0..4999 divided by 100000 gives depths from 0 to 0.04999 in steps
			// of 0.00001.
			int _l = Random.Range(0,(int)5000f);
			return (float)_l/Z_UNIT;
		}
	}
	
	public float Z_1
	{
		get
		{
			// Each read advances the counter: the first read gives 0.00001, and after 100000 reads
			// it wraps back to 0.00001.
			z_1 = z_1 +1;
			if(z_1 > Z_UNIT)
			{
				z_1 = 1;
			}
			return z_1 / Z_UNIT;
		}
	}
	
	public float Z_2
	{
		get
		{
			z_2 = z_2 +1;
			if(z_2 > Z_UNIT)
			{
				z_2 = 1;
			}
			return z_2 / Z_UNIT;
		}
	}
	
	public float Z_3
	{
		get
		{
			z_3 = z_3 +1;
			if(z_3 > Z_UNIT)
			{
				z_3 = 1;
			}
			return z_3 / Z_UNIT;
		}
	}
	
	public float Z_4
	{
		get
		{
			z_4 = z_4 +1;
			if(z_4 > Z_UNIT)
			{
				z_4 = 1;
			}
			return z_4 / Z_UNIT;
		}
	}

	/*
	 * Sortuje przeciwników 
	 * _Obiekt -  Obiekt
	 * _Size - im wiekszy obiekt tym ma wiekszy priorytet rysowania 
	 */
	public void SortMonster(float _Size,GameObject _Obiekt)
	{
		int i = 0;
		
		// Dodanie do obliczen sortujacych
		PotworySortowane.Add(new SortedMonster(_Size,_Obiekt));
		PotworySortowane.Sort();
	
		// Sortowanie
		for(int j=0;j<PotworySortowane.Count;j++)
		{
			// Destroyed objects compare equal to null and are removed. j steps back so the next
			// entry is not skipped; survivors get 1/100000, 2/100000 and so on, so the largest
			// gets the smallest Z.
			if(PotworySortowane[j].Obiekt == null)
			{
					PotworySortowane.RemoveAt(j);
					j--;
					continue;
			}
			
			i = i + 1;
			
			if(i > Z_UNIT)
			{
				i = 1;
			}
			
			// Priorytet rysowania
			float _z = i / Z_UNIT;	
			SortedMonster _mon = PotworySortowane[j];
			
			Vector3 _pos = _mon.Obiekt.transform.position;
			_pos.z = _z;
			_mon.Obiekt.transform.position = _pos;
		}
	}
	
	public static void Initialize()
	{
		Instance.z_1 = 0;
		Instance.z_2 = 0;
		Instance.z_3 = 0;
		Instance.z_4 = 0;
		Instance.PotworySortowane = new List<SortedMonster>();
	}
	
	public Vector3 CreateZFromPosition(Vector3 _position)
	{
		// For example, x 5000 and y 3000 give z 1 + 1 = 2.
		return new Vector3(_position.x,_position.y,(_position.x / PAR_X) + (_position.y / PAR_Y));
	}
	
	
	
	void Awake()
	{
	}

	public void OnDisable()
	{
	}
}
