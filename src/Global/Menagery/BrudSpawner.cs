/*
 * Scatters a burst of dirt decals and then removes itself. Its creator fills the non-serialized
 * fields, and Start places IloscBrudow sprites from Zestaw.Brudy around Pozycja within Rozrzut.
 * Each decal gets its matching or random effect, then one one-shot effect plays. Decals are
 * parented to BloodMenager and, with NiszczPoCzasie, each carries a timer that removes it after 15
 * seconds.
 */
using UnityEngine;

/// <summary>
/// Spawner brudu (prefab z BloodMenager.BrudSpawners). BloodMenager.SpawnujBrud ustawia mu pozycje, zestaw, warstwe
/// i skale; w Start rozrzuca plamy z zestawu (obiekty BloodMenager.BrudCue) z ich efektami i znika.
/// </summary>
public class BrudSpawner : MonoBehaviour
{
	public int IloscBrudow = 1; // ile plam
	public float Rozrzut = 0f; // promien rozrzutu plam wokol pozycji

	[System.NonSerialized]
	public Vector3 Pozycja;
	[System.NonSerialized]
	public ZestawBrudow Zestaw;
	[System.NonSerialized]
	public ESortingLayer Warstwa;
	[System.NonSerialized]
	public float Skala = 1f;
	[System.NonSerialized]
	public bool NiszczPoCzasie = false;

	void SpawnujPlame()
	{
		// The index is reused below for the effect when IndexEfektyJakBrudu is set, so a decal and
		// its effect share a slot.
		int indeks = Random.Range(0, Zestaw.Brudy.Length);

		Vector3 pozycja = Pozycja;
		// A random direction times a random length gives an offset anywhere up to Rozrzut; with
		// Rozrzut 0 every decal lands exactly on Pozycja.
		Vector2 przesuniecie = GameHelper.LosowyKierunek360() * Random.Range(0f, Rozrzut);
		pozycja.x += przesuniecie.x;
		pozycja.y += przesuniecie.y;
		pozycja.z = ZMenager.Instance.Z_Random;

		GameObject plama = ObjectPoolManager.CreatePooled(BloodMenager.Instance.BrudCue, pozycja, Quaternion.Euler(GameHelper.RandomRotateZ_360()), EPoolOptions.DontUsePool);
		plama.transform.localScale = new Vector3(Skala, Skala, 1);
		SpriteRenderer render = plama.GetComponent<SpriteRenderer>();
		render.sprite = Zestaw.Brudy[indeks];
		render.sortingLayerName = LayerHelper.SortLayerToString(Warstwa);
		plama.transform.parent = BloodMenager.Instance.transform;

		//efekt plamy: ten sam indeks co brud albo losowy
		if (Zestaw.Efekty != null && Zestaw.Efekty.Length > 0)
		{
			int indeksEfektu = Zestaw.IndexEfektyJakBrudu ? indeks : Random.Range(0, Zestaw.Efekty.Length);
			// The bound check matters when effects follow the sprite index: with 4 sprites and 2
			// effects, sprite index 3 gets no effect.
			if (indeksEfektu < Zestaw.Efekty.Length && Zestaw.Efekty[indeksEfektu] != null)
			{
				GameObject efekt = ObjectPoolManager.CreatePooled(Zestaw.Efekty[indeksEfektu], pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
				efekt.transform.parent = plama.transform;
			}
		}

		if (NiszczPoCzasie)
		{
			Brudy.DrudDestroyerAfterTime niszczenie = plama.AddComponent<Brudy.DrudDestroyerAfterTime>();
			niszczenie.CzasZycia = 15f;
		}
	}

	void SpawnujEfektJednorazowy()
	{
		// A null entry in EfektJednorazowy simply means no one-shot effect for that draw.
		GameObject efekt = Zestaw.EfektJednorazowy[Random.Range(0, Zestaw.EfektJednorazowy.Length)];
		if (efekt == null)
			return;

		GameObject nowy = ObjectPoolManager.CreatePooled(efekt, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
		nowy.AddComponent<Specjalne.DestroyAfterParticlesEnd>();
	}

	void Start()
	{
		if (Zestaw != null)
		{
			if (Zestaw.Brudy != null && Zestaw.Brudy.Length > 0)
			{
				for (int i = 0; i < IloscBrudow; i++)
				{
					SpawnujPlame();
				}
			}
			if (Zestaw.EfektJednorazowy != null && Zestaw.EfektJednorazowy.Length > 0)
			{
				SpawnujEfektJednorazowy();
			}
		}
		// The spawner removes itself in every case, even when Zestaw is null and nothing was
		// spawned.
		ObjectPoolManager.DestroyPooled(gameObject, EPoolOptions.DontUsePool);
	}
}
