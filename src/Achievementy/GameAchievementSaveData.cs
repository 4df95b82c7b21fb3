//Zapisywany stan jednego achievementu: jego globalny licznik
public class GameAchievementSaveData
{
	public string Klucz = string.Empty;
	public int Wartosc;

	/// <summary>
	/// Parameterless constructor needed by XmlSerializer.
	/// </summary>
	public GameAchievementSaveData()
	{
	}

	public GameAchievementSaveData(GameAchievement _Achievement)
	{
		Klucz = _Achievement.Klucz;
		Wartosc = _Achievement.BierzacaWartosc;
	}
}
