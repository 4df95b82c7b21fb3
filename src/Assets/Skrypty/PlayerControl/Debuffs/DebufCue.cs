/*
 * For one player statistic, keeps every debuff currently applied by a different source object and
 * puts only the one with the largest absolute value in force. AddDebuf adds one entry per source
 * and may spawn that entry's icon effect on the target. Relocate then changes the active entry: it
 * takes the old stat off StatystykaCenter, applies the new one, and sleeps or wakes the effects.
 * UsunSmieci and DeleteBuff drop entries whose source is gone or was removed, destroy their
 * effects and run Relocate again.
 */
using System.Collections.Generic;
using UnityEngine;
using Itemy;
using Specjalne;

public class DebuffCueValue
{
    public TypStatystyki Statystyka;
    public GameObject ObiektZucajacyDebufa;
    public ParticleEffectBuffController Effect;
    /// <summary>
    /// Each entry gets its own TypStatystyki built from the debuff's statistic; AddDebuf attaches
    /// the effect afterwards.
    /// </summary>
    public DebuffCueValue(GameObject _Obiekt, TypDebufu _Debuff)
    {
        this.ObiektZucajacyDebufa = _Obiekt;
        this.Statystyka = new TypStatystyki(_Debuff.Statystyka);
        this.Effect = null;
    }
}

public class DebufCue
{
    public DebuffCueValue ActiveDebuff;
    public List<DebuffCueValue> Debufy = new List<DebuffCueValue>();

    public DebufCue()
    {
        Debufy = new List<DebuffCueValue>();
        ActiveDebuff = null;
    }

    public bool AddDebuf(GameObject _Obiekt, TypDebufu _Debuff, GameObject _Target, ParticleEffectBuffController _Effect)
    {
        // A source object can hold only one entry per queue, so a second debuff from the same
        // object is refused and the method returns false.
        if (DebuffExist(_Obiekt) == true) return false;
        DebuffCueValue val = new DebuffCueValue(_Obiekt, _Debuff);
        //Jezeli cel w ktorym jest debuff jest rozny od Nulla i jezeli efekt tez jest roz nu Nulla ->
        //to puszczamy na przeciwniku efekt - odpowiedzialny za icony 
        if (_Target != null && _Effect != null)
        {
            Vector3 Pozycja = _Target.transform.position;
            Pozycja.z = 0;
            GameObject obiekt = ObjectPoolManager.CreatePooled(_Effect.gameObject, Pozycja, Quaternion.identity, EPoolOptions.DontUsePool);
            // The effect is parented to the target so it follows it. The entry keeps the spawned
            // instance's controller, not the prefab's.
            obiekt.transform.parent = _Target.transform;

            val.Effect = obiekt.GetComponent<ParticleEffectBuffController>();

        }

        Debufy.Add(val);
        Relocate();
        return true;
    }


    void EnableEffect(DebuffCueValue _Val)
    {
        if (_Val.Effect == null) return;

        _Val.Effect.WakeUp();
    }

    void SleepEffect(DebuffCueValue _Val)
    {
        if (_Val.Effect == null) return;

        _Val.Effect.Sleep();
    }



    void DestroyEffect(DebuffCueValue _Val)
    {
        if (_Val.Effect == null) return;

        _Val.Effect.DestroyEffect();
    }

    void Relocate()
    {
        DebuffCueValue Najwyzszy = null;
        float Wartosc = 0f;

        if (Debufy.Count > 0)
        {
            Najwyzszy = Debufy[0];
        }
        else
        {
            return;
        }

        // Compares absolute values, so a -12 penalty beats a +10: with values -5, 10 and -12, the
        // third entry becomes active. On a tie the earlier entry stays, because only a strictly
        // greater value replaces it.
        Wartosc = Mathf.Abs(Najwyzszy.Statystyka.Wartosc);

        for (int i = 0; i < Debufy.Count; i++)
        {
            float WartoscIteracji = Mathf.Abs(Debufy[i].Statystyka.Wartosc);

            if (WartoscIteracji > Wartosc)
            {
                Najwyzszy = Debufy[i];
                Wartosc = WartoscIteracji;
            }
        }

        //Aktywny debuf jest nullem 
        if (ActiveDebuff == null) 
        {
            ActiveDebuff = Najwyzszy;
            StatystykaCenter.PoluzStatystyke(ActiveDebuff.Statystyka);
            EnableEffect(Najwyzszy);
        }
        else
        {
            //Stary jest inny od nowego
            if (ActiveDebuff != Najwyzszy)
            {
                // The old entry's stat is taken off before the new one is applied, so only one
                // entry of this queue is applied at a time.
                SleepEffect(ActiveDebuff);

                StatystykaCenter.ZdejmijStatystyke(ActiveDebuff.Statystyka);
                ActiveDebuff = Najwyzszy;
                StatystykaCenter.PoluzStatystyke(ActiveDebuff.Statystyka);
                EnableEffect(Najwyzszy);
            }
        }
    }

    public void UsunSmieci()
    {
        bool Usunieto = false;
        for (int i = 0; i < Debufy.Count; i++)
        {
            DebuffCueValue obiekt = Debufy[i];
            // A destroyed source object compares equal to null in Unity, which is how expired
            // debuffs are found. The i-- keeps the loop from skipping the entry that shifts into
            // the removed slot.
            if (obiekt.ObiektZucajacyDebufa == null)
            {
                // Removing the active entry first takes its stat off and clears ActiveDebuff, so
                // Relocate below makes a fresh choice.
                if (obiekt == ActiveDebuff)
                {
                    DestroyEffect(ActiveDebuff);
                    StatystykaCenter.ZdejmijStatystyke(ActiveDebuff.Statystyka);
                    ActiveDebuff = null;
                    Debufy.RemoveAt(i);
                    i--;
                    Usunieto = true;
                }
                else
                {
                    DestroyEffect(obiekt);
                    Debufy.RemoveAt(i);
                    i--;
                    Usunieto = true;
                }
               
            }
        }

        if (Usunieto == true)
        {
            Relocate();
        }
    }

    public void DeleteBuff(GameObject _Obiekt)
    {
        DebuffCueValue obiekt = null;
        for (int i = 0; i < Debufy.Count; i++)
        {
            if (Debufy[i].ObiektZucajacyDebufa == _Obiekt)
            {
                obiekt = Debufy[i];
                break;
            }
        }

        if (obiekt != null)
        {
            // Removes only the first entry from this source, and Relocate runs only when an entry
            // was found.
            if (obiekt == ActiveDebuff)
            {
                DestroyEffect(ActiveDebuff);
                StatystykaCenter.ZdejmijStatystyke(ActiveDebuff.Statystyka);
                ActiveDebuff = null;
                Debufy.Remove(obiekt);
            }
            else
            {
                DestroyEffect(obiekt);
                Debufy.Remove(obiekt);
            }
            Relocate();
        }
    }

    bool DebuffExist(GameObject _Obiekt)
    {
        bool Flaga =false;
        if ((ActiveDebuff != null) && (ActiveDebuff.ObiektZucajacyDebufa == _Obiekt))
            return true;
        for (int i = 0; i < Debufy.Count; i++)
        {
            if (Debufy[i].ObiektZucajacyDebufa == _Obiekt)
            {
                return true;
            }
        }
        return Flaga;
    }
}
