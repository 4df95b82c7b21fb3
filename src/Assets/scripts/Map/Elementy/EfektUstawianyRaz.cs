/*
 * Wraps a particle controller so it is woken at most once, and lets it be detached to finish its
 * particles before it is removed.
 */
using System;
using System.Timers;
using UnityEngine;
using Specjalne;

namespace Elementy
{
	[Serializable]
	public class EfektUstawianyraz
	{
		public ParticleEffectBuffController Kontroler;
		[NonSerialized]
		public bool Uzyty;
		
		public void WakeUp()
		{
			if (Uzyty) return;
			if (Kontroler == null) return;
			Kontroler.WakeUp();
			Uzyty = true;
		}

		public void UsunEfekty()
		{
			if (Kontroler == null) return;
			Kontroler.gameObject.transform.parent = null;
			Kontroler.gameObject.AddComponent<Specjalne.DestroyAfterParticlesEnd>();
			Kontroler.Sleep();
		}
	}
}
