/*
 * A serializable reward entry that adds Wartosc to one target chosen by DodatkoaWartosc: boss
 * currency, gold, level or experience. It then shows a localized "+value" text cue at the given
 * position.
 */
using UnityEngine;


namespace Questy
{
    [System.Serializable]
    public class QuestRewardSimple
    {

        public EQuestRewardType DodatkoaWartosc=EQuestRewardType.Nic;
        public int Wartosc=1;
        public KomunikatGUI KomunikatWartosci;

        void WyswietlKomunikat(int wartosc,Vector3 _Position)
        {
            if (KomunikatWartosci != null)
            {
                LevelGui.LevelGUI.Instance.WyswietlTextCue(LangMenager.Instance.GetLangString(KomunikatWartosci.Komunikat) + " +" + wartosc.ToString(), KomunikatWartosci.TextCueID, _Position, KomunikatWartosci.Kolor);
            }
        }

        public void DodajReward(Vector3 _Pozycja)
        {
            // Nic returns before the message; any other value the switch does not handle still
            // shows the text cue without changing anything.
            if (DodatkoaWartosc == EQuestRewardType.Nic)
                return;

            switch (DodatkoaWartosc)
            {
                case EQuestRewardType.BossWaluta: PlayerProfile.Instance.StatystykiGracza.IloscWalutyBosa += Wartosc; break;
                case EQuestRewardType.Zloto: PlayerProfile.Instance.StatystykiGracza.IloscZlota += Wartosc; break;
                case EQuestRewardType.Poziom: TalentsMenager.Instance.DodajPoziom(Wartosc); break;
                case EQuestRewardType.Xp: TalentsMenager.Instance.DodajXP(Wartosc); break;
            }
            WyswietlKomunikat(Wartosc, _Pozycja);
        }
      }
   
}
