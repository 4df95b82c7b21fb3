using UnityEngine;
using System;

//Talent z listy TalentsMenager. Nauczony talent to obiekt (skrypty ItemTalent*) postawiony na graczu.
[Serializable]
public class TalentOpis
{
	public string Klucz = string.Empty;
	public string Tytol = string.Empty;		// klucz jezyka
	public string Opis = string.Empty;		// klucz jezyka
	public Sprite Ikona;
	public GameObject Talent;				// prefab dzialania talentu

	[NonSerialized]
	[HideInInspector]
	public bool IsEarned = false;

	[NonSerialized]
	private GameObject ObiektTalentu;

	//Nauczenie talentu, od razu dziala na graczu
	public void Naucz()
	{
		IsEarned = true;
		PobierzNauczone();
	}

	//Oduczenie talentu, jego obiekt zdejmowany z gracza (OnPrepareDestroy wyrejestrowuje zdarzenia)
	public void Oducz()
	{
		IsEarned = false;

		if(ObiektTalentu != null)
		{
			ObjectPoolManager.DestroyPooled(ObiektTalentu, EPoolOptions.DontUsePool);
		}
		ObiektTalentu = null;
	}

	//Stawia nauczony talent na graczu (na nowym poziomie gracz jest nowy, a stary obiekt zniknal z nim)
	public void PobierzNauczone()
	{
		if(IsEarned == false || ObiektTalentu != null)
		{
			return;
		}

		Transform gracz = PlayerControler.Instance.transform;
		ObiektTalentu = ObjectPoolManager.CreatePooled(Talent, gracz.position, Quaternion.identity, EPoolOptions.DontUsePool);
		ObiektTalentu.transform.parent = gracz;
	}
}
