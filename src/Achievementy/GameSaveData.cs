using System.Collections.Generic;

//Zapis gry (Saves.drv): waluta bossow i liczniki achievementow, zebrane z AchievementsSystem przy tworzeniu.
//GameSerializer wola ten konstruktor tez przy wczytaniu: wpisy z pliku dochodza do listy za biezacymi, wiec przy wczytaniu wygrywaja.
public class GameSaveData
{
	public int BossWaluta;
	public List<GameAchievementSaveData> Data = new List<GameAchievementSaveData>();

	/// <summary>
	/// Reads AchievementsSystem.Instance, so building one, including during deserialization, needs
	/// the system.
	/// </summary>
	public GameSaveData()
	{
		AchievementsSystem SystemAchievementow = AchievementsSystem.Instance;
		BossWaluta = SystemAchievementow.BossWaluta;

		foreach(KeyValuePair<string,GameAchievement> item in SystemAchievementow.BazaAchievementow)
		{
			Data.Add(new GameAchievementSaveData(item.Value));
		}
	}
}
