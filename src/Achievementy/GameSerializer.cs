using System.IO;
using System.Xml.Serialization;

//Zapisuje i wczytuje obiekty z plikow w XML (np. zapis gry AchievementsSystem)
public static class GameSerializer
{
	//Zapisuje obiekt do pliku, tworzy folder gdy go nie ma
	public static void Serialize<T>(string _Sciezka, T _Obiekt)
	{
		string folder = Path.GetDirectoryName(_Sciezka);
		// A bare file name gives an empty folder part, so no folder is created.
		if(string.IsNullOrEmpty(folder) == false && Directory.Exists(folder) == false)
		{
			Directory.CreateDirectory(folder);
		}

		XmlSerializer serializer = new XmlSerializer(typeof(T));
		// FileMode.Create truncates an existing file before writing.
		using(FileStream plik = new FileStream(_Sciezka, FileMode.Create, FileAccess.Write))
		{
			serializer.Serialize(plik, _Obiekt);
		}
	}

	//Wczytuje obiekt z pliku, gdy pliku nie ma zwraca wartosc domyslna (null)
	public static T Deserialize<T>(string _Sciezka)
	{
		// Only a missing file gives default(T). Parse and IO errors reach the caller.
		if(File.Exists(_Sciezka) == false)
		{
			return default(T);
		}

		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using(FileStream plik = new FileStream(_Sciezka, FileMode.Open, FileAccess.Read))
		{
			return (T)serializer.Deserialize(plik);
		}
	}
}
