using UnityEngine;
using System;
using System.Collections.Generic;

namespace LevelGui
{
	// Grupa szesciu slotow plecaka wyswietlajacych ikony przedmiotow
	public class PlecakSloty
	{
		// Renderery slotow grupy
		public SpriteRenderer[] Rendery;
		// Obiekt grupy zawierajacy sloty
		public GameObject Grupa;
		public PlecakSloty(GameObject _Grupa)
		{
			Grupa=_Grupa;
			Rendery=new SpriteRenderer[6];

			for(int i=0;i<6;i++)
			{
				string DzieckoSlot="Slot_"+i.ToString();
				Rendery[i]=Grupa.transform.Find(DzieckoSlot).GetComponent<SpriteRenderer>();
			}
		}
		// Okresla czy grupa ze slotami jest widoczna w grze
		public bool Active
		{
			get {return Grupa.activeInHierarchy;}
			set {Grupa.SetActive(value);}
		}
		// Nadaje grafike slotom
		public void WypelnSloty(ref List<ActiveItem> _Lista,int _StartIndex)
		{
			int StopIndex=_StartIndex+6;
			if(StopIndex>_Lista.Count)StopIndex=_Lista.Count;
			int IloscSlotow=StopIndex-_StartIndex;

			for(int i=0;i<6;i++)
			{
				if(i<IloscSlotow)
				{
					if(_Lista[i+_StartIndex].JestAktywny()==true)
						Rendery[i].sprite=_Lista[i+_StartIndex].Item.InterfaceIcon;
					else Rendery[i].sprite=null;
				}
				else Rendery[i].sprite=null;
			}
		}
	}
	// Wyswietla plecak oraz ubior gracza w prawym gornym rogu ekranu
	public class Plecak : MonoBehaviour
	{
		// Kamera interfejsu, sluzy do przeksztalcania punktow z przestrzeni Screen do przestrzeni World
		private Camera GuiCamera=null;
		// Pole sluzy do pozycjonowania obiektu
		private Transform Pozycja=null;
		// Klasa przetrzymuje obecnie wyposazone itemy przez gracza
		private ActivePlayerItems Itemy=null;
		// Obraz przedstawiajacy obecnie zalozony helm
		private SpriteRenderer Glowa=null;
		// Obraz przedstawiajacy obecnie zalozona zbroje
		private SpriteRenderer Zbroja=null;
		// Obraz przedstawiajacy obecnie zalozona peleryne
		private SpriteRenderer Plaszcz=null;
		// Obraz przedstawiajacy obecnie zalozone buty
		private SpriteRenderer Buty=null;
		// Obiekt zawierajacy sloty ubioru postaci
		private Transform Ubrania;
		// Odleglosc od prawego gornego rogu ekranu w pikselach
		public float Top=15;
		public float Right=15;
		// Rog ekranu wyrazony w przestrzeni World
		private Vector3 Right_Top=Vector3.zero;
		// Grupy slotow plecaka, kazda zawiera do 6 przedmiotow
		private List<PlecakSloty> Plecaki=new List<PlecakSloty>();

		// Dostawia grupy slotow gdy brakuje miejsca i wypelnia je itemami
		public void UpatePlecak()
		{
			List<ActiveItem> Lista=Itemy.Plecak;
			int IloscSlotow=6;

			// Gdy ilosc itemow w plecaku gracza jest wieksza od ilosci slotow, trzeba dostawic kolejne plecaki
			if(Lista.Count>Plecaki.Count*IloscSlotow)
			{
				bool WychodzSzczesliwe=false;

				while(!WychodzSzczesliwe)
				{
					if(Lista.Count>Plecaki.Count*IloscSlotow)
					{
						DostawPlecak();
					}
					else
					{
						WychodzSzczesliwe=true;
					}
				}
			}

			// Indeks pierwszego itemu wyswietlanego w biezacej grupie slotow
			int Index=0;

			foreach(PlecakSloty Slot in Plecaki)
			{
				if(Slot==Plecaki[0])
				{
					if(!Slot.Active)
					{
						Slot.Active=true;
					}
					Slot.WypelnSloty(ref Lista,Index);
				}
				else
				{
					if(Lista.Count>Index)
					{
						if(!Slot.Active)
						{
							Slot.Active=true;
						}
						Slot.WypelnSloty(ref Lista,Index);
					}
					else
					{
						if(Slot.Active)
						{
							Slot.Active=false;
						}
					}
				}

				Index+=IloscSlotow;
			}
		}
		// Dostawia nowa grupe slotow pod ostatnim plecakiem
		private void DostawPlecak()
		{
			// Ostatni plecak jest kopiowany jako baza dla nowej grupy slotow
			PlecakSloty BazaDoKopii=Plecaki[Plecaki.Count-1];

			int OstatniIndeks=Plecaki.Count;
			int NowyIndeks=Plecaki.Count;

			Vector3 NowaPozycja=BazaDoKopii.Grupa.transform.position;

			// Ustawia plecaki pod soba w jednej linii
			NowaPozycja.y-=0.4264804f;

			GameObject NowyPlecak=ObjectPoolManager.CreatePooled(BazaDoKopii.Grupa,NowaPozycja,Quaternion.identity,
				EPoolOptions.DontUsePool);

			NowyPlecak.name="Grupa_"+NowyIndeks;

			for(int i=0;i<6;i++)
			{
				string Dziecko="Slot_"+i.ToString();
				MouseEnterGui GUI=NowyPlecak.transform.Find(Dziecko).GetComponent<MouseEnterGui>();
				if(GUI!=null)
				{
					GUI.TypSlotuItemu=ETypSlotu.Plecak;
					GUI.Index=( OstatniIndeks * 6 ) + i;
				}
			}

			NowyPlecak.transform.parent=this.transform;
			PlecakSloty Plecak=new PlecakSloty(NowyPlecak);
			Plecaki.Add(Plecak);
		}
		
		// Podmienia grafike slotu glowy na posiadany
		private void UpdateGlowa()
		{
			if(Itemy.Glowa.JestAktywny())
			{
				Glowa.sprite=Itemy.Glowa.Item.InterfaceIcon;
			}
			else
			{
				Glowa.sprite=null;
			}
		}
		
		// Podmienia grafike slotu zbroi na posiadany
		private void UpdateZbroja()
		{
			if(Itemy.Zbroja.JestAktywny())
			{
				Zbroja.sprite=Itemy.Zbroja.Item.InterfaceIcon;
			}
			else
			{
				Zbroja.sprite=null;
			}
		}		
		
		// Podmienia grafike slotu plaszcza na posiadany
		private void UpdatePlaszcz()
		{
			if(Itemy.Peleryna.JestAktywny())
			{
				Plaszcz.sprite=Itemy.Peleryna.Item.InterfaceIcon;
			}
			else
			{
				Plaszcz.sprite=null;
			}
		}
		
		// Podmienia grafike slotu butow na posiadany
		private void UpdateButy()
		{
			if(Itemy.Buty.JestAktywny())
			{
				Buty.sprite=Itemy.Buty.Item.InterfaceIcon;
			}
			else
			{
				Buty.sprite=null;
			}
		}

		private void Start()
		{
			// Wyszukanie kamery interfejsu
			GuiCamera=GameObject.Find("GuiCamera").GetComponent<Camera>();
			Itemy=PlayerControler.Instance.AktywneItemy;

			// Wyszukanie slotow ubioru
			Pozycja=transform;
			Ubrania=transform.Find("Ubrania");
			Glowa=Ubrania.Find("Helm").GetComponent<SpriteRenderer>();
			Zbroja=Ubrania.Find("Zbroja").GetComponent<SpriteRenderer>();
			Plaszcz=Ubrania.Find("Plaszcz").GetComponent<SpriteRenderer>();
			Buty=Ubrania.Find("Buty").GetComponent<SpriteRenderer>();

			Right_Top=GuiCamera.ScreenToWorldPoint(new Vector3(Screen.width-Right,Top,0));
			Right_Top.z=0;

			// Umieszcza obiekt w prawym gornym rogu ekranu
			Pozycja.position=new Vector3(Right_Top.x,-Right_Top.y,0);
			
			// Tworzy liste plecakow z pierwszej grupy slotow
			for(int i=0;i<1;i++)
			{
				string narDziecko=("Grupa_"+i.ToString());
				GameObject Dziecko=transform.Find(narDziecko).gameObject;
				PlecakSloty Slot=new PlecakSloty(Dziecko);
				Plecaki.Add(Slot);
			}
		}

		private void Update()
		{
			Right_Top=GuiCamera.ScreenToWorldPoint(new Vector3(Screen.width-Right,Top,0));
			Right_Top.z=0;
			Pozycja.position=new Vector3(Right_Top.x,-Right_Top.y,0);
                                    
			UpatePlecak();
                
			UpdateGlowa();
			UpdatePlaszcz();
			UpdateZbroja();
			UpdateButy();
		}
	}
}
