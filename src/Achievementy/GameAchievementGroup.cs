using System;
using System.Collections.Generic;

//Grupa achievementow (AchievementsSystem.Dynamiczne), np. achievementy jednej postaci
[Serializable]
public class GameAchievementGroup
{
	public string Grupa = string.Empty;
	/// <summary>
	/// Registered in the same key base as the flat lists, so keys must be unique across all of
	/// them.
	/// </summary>
	public List<GameAchievement> Achievementy = new List<GameAchievement>();
}
