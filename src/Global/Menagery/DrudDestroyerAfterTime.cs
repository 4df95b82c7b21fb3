using UnityEngine;

namespace Brudy
{
	/// <summary>
	/// Brud (plama, zwloki) znika po CzasZycia sekundach
	/// </summary>
	public class DrudDestroyerAfterTime : MonoBehaviour
	{
		public float CzasZycia = 15f;

		//dodajacy ustawia CzasZycia po AddComponent
		void Start()
		{
			ObjectPoolManager.DestroyPooled(gameObject, CzasZycia, EPoolOptions.DontUsePool);
		}
	}
}
