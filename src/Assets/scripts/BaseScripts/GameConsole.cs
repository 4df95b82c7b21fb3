/*
 * An in-game developer console drawn with Unity's immediate-mode GUILayout. A lazily created
 * singleton collects coloured log messages, and while GameSettings.CON is set and the console is
 * toggled on, OnGUI draws a tab bar and then the one panel chosen by TabIndex. Update flips
 * visibility with the C key and keeps a smoothed frame time in Klatki, which the Inne panel
 * displays. The panels read and write state owned by other singletons: spawning items and map
 * elements, volumes, ambient light, difficulty, language, scene loading and achievements.
 * Selection state for several panels lives in fields so it survives between OnGUI passes.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GameConsole : MonoBehaviour {
	/// <summary>
	/// Name given to the GameObject that Instance creates when no GameConsole is found in the
	/// scene.
	/// </summary>
	public const string MENAGER_NAME = "ConsoleManager";
	#region Singleton
	/// <summary>
	/// Cached singleton reference, filled on first access to Instance by a scene search or by
	/// creating a new object.
	/// </summary>
	private static GameConsole ObiectInstance = null;
	public static GameConsole Instance
	{
		get
		{
			// Unity's overloaded bool conversion treats a destroyed component as false, so a
			// console destroyed with its scene is looked up or created again on the next access.
			if (!ObiectInstance)
			{
				// First we try to find if an instance already exist
				ObiectInstance = UnityEngine.Object.FindObjectOfType(typeof(GameConsole)) as GameConsole;

				// If not
				if (!ObiectInstance)
				{
					// We create an empty GameObject then attach a GameConsole script to it.
					GameObject obj = new GameObject(MENAGER_NAME);
					ObiectInstance = obj.AddComponent<GameConsole>();
				}
			}

			// Return the current GameConsole which just have been found or
			// created
			return ObiectInstance;
		}
	}
	#endregion
	#region Log
	/// <summary>
	/// Logs in white. Because it goes through Instance, the first log in a scene without a console
	/// creates one.
	/// </summary>
	public static void Log(string _Message) {
		ConsoleMessage _M = new ConsoleMessage(_Message, Color.white);
		Instance.AddMessage(_M);
	}
	/// <summary>
	/// Same as Log, but the message is shown in yellow.
	/// </summary>
	public static void LogWarrning(string _Message) {
		ConsoleMessage _M = new ConsoleMessage(_Message, Color.yellow);
		Instance.AddMessage(_M);
	}
	/// <summary>
	/// Same as Log, but the message is shown in red.
	/// </summary>
	public static void LogError(string _Message) {
		ConsoleMessage _M = new ConsoleMessage(_Message, Color.red);
		Instance.AddMessage(_M);
	}
	/// <summary>
	/// Flipped by the C key in Update. When it is false, OnGUI returns before drawing anything, tab
	/// bar included.
	/// </summary>
	public bool KonsolaWlaczona = true;
	/// <summary>
	/// Screen area shared by the message list and the statistics panel. It starts at y 45, just
	/// below TabRect, which holds the tab buttons.
	/// </summary>
	public Rect KonsolaRect     = new Rect(10f, 45f, 700f, 700f);
	private Rect TabRect        = new Rect(10f, 10f, 700f, 30f);
	/// <summary>
	/// Upper bound kept by AddMessage by dropping the oldest message.
	/// </summary>
	public int MaxMessages      = 60;
	[HideInInspector]
	public Rect DzwiekiRect     = new Rect(10f, 45f, 700f, 400f);
	/// <summary>
	/// Appends the message and then removes at most one from the front. With MaxMessages 60, the
	/// 61st message pushes out index 0 and leaves 60. If MaxMessages is lowered at runtime, each
	/// add still removes only one, so the list keeps its old length.
	/// </summary>
	private void AddMessage(ConsoleMessage _Message) {
		Messages.Add(_Message);
		if (Messages.Count > this.MaxMessages) {
			this.Messages.RemoveAt(0);
		}
	}
	#endregion
	#region Listy
	/// <summary>
	/// Shown in order by Konsola, each line tinted with its own Kolor.
	/// </summary>
	public List<ConsoleMessage> Messages = new List<ConsoleMessage>();
	#endregion

	#region MyRegion
	/// <summary>
	/// GUILayout scroll views return the new position, so it must be stored in a field to persist
	/// between passes.
	/// </summary>
	private Vector2 ScrolPosConsole;
	private Vector2 scrpos = Vector2.zero;
	public Texture2D tx;
	public GUISkin style;
	#endregion

	#region Konsola
	/// <summary>
	/// Draws the message tab. In level scenes it first shows a text field and button that spawn an
	/// item by typed key. The scrolling list then sets GUI.color per message before each label.
	/// </summary>
	private void Konsola() {
		if (KonsolaWlaczona) {
			var _Skin = GUI.skin.box;
			GUILayout.BeginArea(KonsolaRect);
			GUILayout.BeginVertical();

			GUI.color = Color.white;

			// The item row needs ItemsGenerator and PlayerControler instances, so it appears only
			// when the scene kind is Poziom.
			if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
				GUILayout.BeginHorizontal();
					GUILayout.Label("Klucz Itemu:");
					// The typed key is written back to Klucz_Itemu on every pass, which is how the
					// text survives between frames.
					Klucz_Itemu = GUILayout.TextField( Klucz_Itemu );
					if ( GUILayout.Button("Dodaj Item") ) {
						// Spawns the item with the typed key at the player's
						// ItemGeneratorPosition.
						ItemsGenerator.Instance.DodajItemOKluczu( Klucz_Itemu , PlayerControler.Instance.ItemGeneratorPosition.position);
					}
				GUILayout.EndHorizontal();
			}

			ScrolPosConsole = GUILayout.BeginScrollView(ScrolPosConsole);
			for (int i = 0; i < this.Messages.Count; i++) {
				GUI.color = Messages[i].Kolor;
				GUILayout.Label(Messages[i].Message);
			}
			GUILayout.EndScrollView();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	/// <summary>
	/// Shows every player statistic as current value over fixed value, in four colour groups:
	/// green, yellow, white and cyan. OnGUI calls it only in level scenes. It reads the profile
	/// afresh on each pass, so the figures are always live.
	/// </summary>
	private void Statystyki() {
		var _PlayerProfile = PlayerProfile.Instance;
		var _ProfileStatystyki = _PlayerProfile.StatystykiGracza;
		var _Statstyki = _ProfileStatystyki.StatystykiGracza;
		
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(KonsolaRect);
		GUILayout.BeginVertical();
		
		GUI.color = Color.green;
		GUILayout.Label("Zycie: " + _Statstyki.Zycie.Wartosc.ToString() + " / " + _Statstyki.Zycie.FixedWartosc.ToString());
		GUILayout.Label("Energia: " + _Statstyki.Energia.Wartosc.ToString() + " / " + _Statstyki.Energia.FixedWartosc.ToString());
		GUILayout.Label("Szybkosc: " + _Statstyki.Szybkosc.Wartosc.ToString() + " / " + _Statstyki.Szybkosc.FixedWartosc.ToString());
		GUILayout.Label("Pancerz: " + _Statstyki.Pancerz.Wartosc.ToString() + " / " + _Statstyki.Pancerz.FixedWartosc.ToString());
		GUILayout.Label("KradziezEnergi: " + _Statstyki.KradziezEnergi.Wartosc.ToString() + " / " + _Statstyki.KradziezEnergi.FixedWartosc.ToString());
		GUILayout.Label("MagicFind: " + _Statstyki.MagicFind.Wartosc.ToString() + " / " + _Statstyki.MagicFind.FixedWartosc.ToString());
		GUILayout.Label("RedukcjaObrazen: " + _Statstyki.RedukcjaObrazen.Wartosc.ToString() + " / " + _Statstyki.RedukcjaObrazen.FixedWartosc.ToString());
		GUILayout.Label("RegeneracjaEnergi: " + _Statstyki.RegeneracjaEnergi.Wartosc.ToString() + " / " + _Statstyki.RegeneracjaEnergi.FixedWartosc.ToString());

		GUI.color = Color.yellow;
		GUILayout.Label("ObrazeniaKrytyczne: " + _Statstyki.ObrazeniaKrytyczne.Wartosc.ToString() + " / " + _Statstyki.ObrazeniaKrytyczne.FixedWartosc.ToString());
		GUILayout.Label("ObrazeniaPociskDuzy: " + _Statstyki.ObrazeniaPociskDuzy.Wartosc.ToString() + " / " + _Statstyki.ObrazeniaPociskDuzy.FixedWartosc.ToString());
		GUILayout.Label("ObrazeniaPociskMaly: " + _Statstyki.ObrazeniaPociskMaly.Wartosc.ToString() + " / " + _Statstyki.ObrazeniaPociskMaly.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaKrytyczne: " + _Statstyki.SzansaNaKrytyczne.Wartosc.ToString() + " / " + _Statstyki.SzansaNaKrytyczne.FixedWartosc.ToString());
		GUI.color = Color.white;
		GUILayout.Label("ColdownElementUzywalny: " + _Statstyki.ColdownElementUzywalny.Wartosc.ToString() + " / " + _Statstyki.ColdownElementUzywalny.FixedWartosc.ToString());
		GUILayout.Label("ColdownPociskMaly: " + _Statstyki.ColdownPociskMaly.Wartosc.ToString() + " / " + _Statstyki.ColdownPociskMaly.FixedWartosc.ToString());
		GUILayout.Label("KosztEnergiPociskuzy: " + _Statstyki.KosztEnergiPociskuzy.Wartosc.ToString() + " / " + _Statstyki.KosztEnergiPociskuzy.FixedWartosc.ToString());
		GUILayout.Label("MagicFindItemuZycia: " + _Statstyki.MagicFindItemuZycia.Wartosc.ToString() + " / " + _Statstyki.MagicFindItemuZycia.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaItemBardzoZadki: " + _Statstyki.SzansaNaItemBardzoZadki.Wartosc.ToString() + " / " + _Statstyki.SzansaNaItemBardzoZadki.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaItemBardzozadkiZycia: " + _Statstyki.SzansaNaItemBardzozadkiZycia.Wartosc.ToString() + " / " + _Statstyki.SzansaNaItemBardzozadkiZycia.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaItemZadki: " + _Statstyki.SzansaNaItemZadki.Wartosc.ToString() + " / " + _Statstyki.SzansaNaItemZadki.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaItemZadkiZycia: " + _Statstyki.SzansaNaItemZadkiZycia.Wartosc.ToString() + " / " + _Statstyki.SzansaNaItemZadkiZycia.FixedWartosc.ToString());

		GUI.color = Color.cyan;
		GUILayout.Label("Immune: " + _Statstyki.Immune.Wartosc.ToString() + " / " + _Statstyki.Immune.FixedWartosc.ToString());
		GUILayout.Label("SzansaNaUnik: " + _Statstyki.SzansaNaUnik.Wartosc.ToString() + " / " + _Statstyki.SzansaNaUnik.FixedWartosc.ToString());
		GUILayout.Label("DystansPociskMaly: " + _Statstyki.DystansPociskMaly.Wartosc.ToString() + " / " + _Statstyki.DystansPociskMaly.FixedWartosc.ToString());
		GUILayout.Label("DystansPociskDuzy: " + _Statstyki.DystansPociskDuzy.Wartosc.ToString() + " / " + _Statstyki.DystansPociskDuzy.FixedWartosc.ToString());
		GUILayout.Label("RedukcjaObrazenObszarowych: " + _Statstyki.RedukcjaObrazenObszarowych.Wartosc.ToString() + " / " + _Statstyki.RedukcjaObrazenObszarowych.FixedWartosc.ToString());
		GUILayout.Label("RedukcjaKosztuKupna: " + _Statstyki.RedukcjaKosztuKupna.Wartosc.ToString() + " / " + _Statstyki.RedukcjaKosztuKupna.FixedWartosc.ToString());
		
		// Restored to white so the colour doesn't carry into GUI drawn after this panel.
		GUI.color = Color.white;
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	#endregion
	#region Dzwieki
	/// <summary>
	/// Sound and debug settings panel. It has three volume sliders, ambient light RGB sliders,
	/// buttons that switch the player character, and an item save button.
	/// </summary>
	private void Dzwieki() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(DzwiekiRect, _Skin);
		GUILayout.BeginVertical();
		GUI.color = Color.white;
		//Tlo dzwiek
		GUILayout.BeginHorizontal();
		GUILayout.Label("Ambience");
		// The slider returns a float and the cast truncates it, so volume stays an integer from 0
		// to 100. For example, a slider at 42.7 stores 42.
		GameAmbience.Volume = (int)GUILayout.HorizontalSlider(GameAmbience.Volume, 0f, 100f);
		GUILayout.Label(GameAmbience.Volume.ToString());
		GUILayout.EndHorizontal();
		//Muzyka
		GUILayout.BeginHorizontal();
		GUILayout.Label("Music");
		GameMusic.Volume = (int)GUILayout.HorizontalSlider(GameMusic.Volume, 0f, 100f);
		GUILayout.Label(GameMusic.Volume.ToString());
		GUILayout.EndHorizontal();
		//Dzwieki
		GUILayout.BeginHorizontal();
		GUILayout.Label("Sounds");
		GameSounds.Volume = (int)GUILayout.HorizontalSlider(GameSounds.Volume, 0f, 100f);
		GUILayout.Label(GameSounds.Volume.ToString());
		GUILayout.EndHorizontal();

		// Kolory
		var _AmbientLight = RenderSettings.ambientLight;
		
		var _c = _AmbientLight;
		int _R, _G, _B = 0;
		_R = FloatToIntColor(_c.r);
		_G = FloatToIntColor(_c.g);
		_B = FloatToIntColor(_c.b);
		// A snapshot of the starting values, so the code can tell later whether any slider
		// actually moved.
		int _R2, _G2, _B2 = 0;
		_R2 = _R;
		_G2 = _G;
		_B2 = _B;
		GUILayout.BeginVertical();
		GUILayout.Label("Kolory otoczenia");
		GUILayout.BeginHorizontal();
		GUILayout.Label("R");
		// Example: an ambient red of 0.5 gives FloatToIntColor 127, truncated from 127.5, and the
		// slider starts there.
		_R = (int)GUILayout.HorizontalSlider(_R, 0f, 255f);
		GUILayout.Label(_R.ToString());
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("G");
		_G = (int)GUILayout.HorizontalSlider(_G, 0f, 255f);
		GUILayout.Label(_G.ToString());
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("B");
		_B = (int)GUILayout.HorizontalSlider(_B, 0f, 255f);
		GUILayout.Label(_B.ToString());
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();

		GUILayout.BeginVertical();
		// Each character button stores the choice in the profile before calling ZmienPostac on the
		// player controller.
		if (GUILayout.Button(EPlayerType.Czarls.ToString())) {
			PlayerProfile.Instance.PostacGracza = EPlayerType.Czarls;
			PlayerControler.Instance.ZmienPostac();
		}
		if (GUILayout.Button(EPlayerType.Ogniomistrz.ToString())) {
			PlayerProfile.Instance.PostacGracza = EPlayerType.Ogniomistrz;
			PlayerControler.Instance.ZmienPostac();
		}
		if (GUILayout.Button(EPlayerType.Szkieletor.ToString())) {
			PlayerProfile.Instance.PostacGracza = EPlayerType.Szkieletor;
			PlayerControler.Instance.ZmienPostac();
		}
		if (GUILayout.Button(EPlayerType.Gandalf.ToString())) {
			PlayerProfile.Instance.PostacGracza = EPlayerType.Gandalf;
			PlayerControler.Instance.ZmienPostac();
		}
		if (GUILayout.Button(EPlayerType.Golem.ToString())) {
			PlayerProfile.Instance.PostacGracza = EPlayerType.Golem;
			PlayerControler.Instance.ZmienPostac();
		}
		GUILayout.EndVertical();
		// The colour is written back only when a slider changed. Writing it unconditionally would
		// run it through the truncating conversion on every pass: 0.5 would become 127/255, about
		// 0.498, with no input at all.
		if (_R != _R2 || _G != _G2 || _B != _B2) {
			_c.r = IntToFloatColor(_R);
			_c.g = IntToFloatColor(_G);
			_c.b = IntToFloatColor(_B);
			// _c is a copy of the original colour, so its alpha is kept unchanged.
			RenderSettings.ambientLight = _c;
		}
		
		if (GUILayout.Button("Zapisz itemy")) {
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	/// <summary>
	/// Truncates rather than rounds; 0.999 gives 254. Channels above 1 give values above 255.
	/// </summary>
	private int FloatToIntColor(float _val) {
		return (int)(255f * _val);
	}
	/// <summary>
	/// Inverse of FloatToIntColor: 255 maps to 1.0 and 0 maps to 0.
	/// </summary>
	private float IntToFloatColor(int _val) {
		return _val / 255f;
	}
	#endregion
	#region Itemy
	/// <summary>
	/// Area shared by the Itemy, Elementy and Achiewmenty panels.
	/// </summary>
	public Rect ItemyRect = new Rect(10f, 45f, 700f, 470f);
	private Vector2 ScrolPosItems;
	private Vector2 ScrolPosCat;
	private int ItemyIndex = 0;
	/// <summary>
	/// ItemsGenerator refills KluczeItemow through the ref parameter with the keys of the given
	/// group and rarity.
	/// </summary>
	private void PobierzItemy(EItemGroup _Grupa, EItemRarity _Rarity) {
		ItemsGenerator.Instance.PobierzKluczeItemow(ref KluczeItemow, _Grupa, _Rarity);
	}
	/// <summary>
	/// Fills KluczeItemow from the picked-up item list. Only the rarity is passed to the generator;
	/// the group argument is not used.
	/// </summary>
	private void PobierzItemyPobrane( EItemGroup _Grupa, EItemRarity _Rarity ) {
		ItemsGenerator.Instance.PobierzKluczeItemowPobranych(ref KluczeItemow, _Rarity);
	}

	/// <summary>
	/// Rarity last chosen in the Itemy panel. It is used again whenever a category is clicked.
	/// </summary>
	public EItemRarity RarityItemow = EItemRarity.Normalny;
	/// <summary>
	/// Mode flag for the Itemy panel. 0 lists items by group; 1 lists picked-up items. The rarity
	/// buttons use it to choose both the fetch method and the count method.
	/// </summary>
	public int ItemsUsed = 0;
	public int ItemN = 0;
	public int ItemZ = 0;
	public int ItemBz = 0;
	public int ItemyAll = 0;
	private EItemGroup GrupaItemow = EItemGroup.Podstawowa;
	/// <summary>
	/// Queries the generator once per rarity and stores the counts in ItemN, ItemZ and ItemBz, with
	/// their sum in ItemyAll. The _Rarity argument does not affect the result. Inne switches to
	/// counting picked-up items. Example: 5 normal, 2 rare and 1 very rare give ItemyAll 8.
	/// </summary>
	public void LiczIlosciItemow(EItemGroup _Grupa, EItemRarity _Rarity, bool Inne = false) {

		if (!Inne) {
			this.ItemN = ItemsGenerator.Instance.LiczKluczeItemow(_Grupa, EItemRarity.Normalny);
			this.ItemZ = ItemsGenerator.Instance.LiczKluczeItemow(_Grupa, EItemRarity.Zadki);
			this.ItemBz = ItemsGenerator.Instance.LiczKluczeItemow(_Grupa, EItemRarity.BardzoZadki);
			this.ItemyAll = this.ItemN + this.ItemZ + this.ItemBz;
		} else {
			this.ItemN = ItemsGenerator.Instance.LiczKluczeItemowPodniesionych(_Grupa, EItemRarity.Normalny);
			this.ItemZ = ItemsGenerator.Instance.LiczKluczeItemowPodniesionych(_Grupa, EItemRarity.Zadki);
			this.ItemBz = ItemsGenerator.Instance.LiczKluczeItemowPodniesionych(_Grupa, EItemRarity.BardzoZadki);
			this.ItemyAll = this.ItemN + this.ItemZ + this.ItemBz;
		}
	}
	/// <summary>
	/// Two-column item browser. The left column holds category buttons, each labelled with its
	/// total. The right column holds rarity buttons and then one button per item key, which spawns
	/// that item. Every pass recounts all categories, three generator queries each.
	/// </summary>
	private void Itemy() {
		
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(ItemyRect, _Skin);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		ScrolPosCat = GUILayout.BeginScrollView(ScrolPosCat);

		// The count runs just before each button so its label shows that group's total. This
		// overwrites the shared count fields every time.
		LiczIlosciItemow( EItemGroup.Buty , EItemRarity.Normalny );
		if ( GUILayout.Button("Buty (" + ItemyAll.ToString() +")") ) {
			GrupaItemow = EItemGroup.Buty;
			PobierzItemy( GrupaItemow, RarityItemow);
			// Choosing a category returns to by-group mode and refetches the list with the current
			// rarity.
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Glowa, EItemRarity.Normalny);
		if (GUILayout.Button("Glowa (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Glowa;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Pasywne, EItemRarity.Normalny);
		if (GUILayout.Button("Pasywne (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Pasywne;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Peleryna, EItemRarity.Normalny);
		if (GUILayout.Button("Peleryna (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Peleryna;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Pet, EItemRarity.Normalny);
		if (GUILayout.Button("Pet (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Pet;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Pocisk, EItemRarity.Normalny);
		if (GUILayout.Button("Pocisk (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Pocisk;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.PociskSpecjalny, EItemRarity.Normalny);
		if (GUILayout.Button("PociskSpecjalny (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.PociskSpecjalny;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Podstawowa, EItemRarity.Normalny);
		if (GUILayout.Button("Podstawowa (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Podstawowa;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Rece, EItemRarity.Normalny);
		if (GUILayout.Button("Rece (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Rece;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Specjalne, EItemRarity.Normalny);
		if (GUILayout.Button("Specjalne (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Specjalne;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.StartoweGracza, EItemRarity.Normalny);
		if (GUILayout.Button("StartoweGracza (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.StartoweGracza;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.UzywanePrzyKliknieciu, EItemRarity.Normalny);
		if (GUILayout.Button("UzywanePrzyKliknieciu (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.UzywanePrzyKliknieciu;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.UzywanePrzyKliknieciuZCD, EItemRarity.Normalny);
		if (GUILayout.Button("UzywanePrzyKliknieciuZCD (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.UzywanePrzyKliknieciuZCD;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.ZuzywajacySiePrzyWzieciu, EItemRarity.Normalny);
		if (GUILayout.Button("ZuzywajacySiePrzyWzieciu (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.ZuzywajacySiePrzyWzieciu;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		LiczIlosciItemow(EItemGroup.Zycie, EItemRarity.Normalny);
		if (GUILayout.Button("Zycie (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Zycie;
			PobierzItemy( GrupaItemow, RarityItemow);
			ItemsUsed = 0; 
		}
		// The picked-up entry counts in Inne mode. Only the first argument, Buty, is given as the
		// group.
		LiczIlosciItemow(EItemGroup.Buty, EItemRarity.Normalny, true);
		if (GUILayout.Button("Itemy Pobrane (" + ItemyAll.ToString() + ")")) {
			GrupaItemow = EItemGroup.Zycie;
			PobierzItemyPobrane( GrupaItemow, RarityItemow);
			// Switches the rarity buttons and counts to picked-up mode.
			ItemsUsed = 1;
		}
		GUILayout.EndScrollView();
		GUILayout.EndVertical();

		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();

		// The category loop left the count fields holding the last group it counted. They are
		// recounted here for the selected group and mode, so the rarity labels match the list.
		if (ItemsUsed == 0) {
			LiczIlosciItemow(this.GrupaItemow, EItemRarity.Normalny);
		} else {
			LiczIlosciItemow(this.GrupaItemow, EItemRarity.Normalny, true);
		}

		// Each rarity button records the rarity and refetches in the current mode, so the list and
		// the labels stay in step.
		if (GUILayout.Button("Normalne (" + ItemN.ToString() + ")")) {
			RarityItemow = EItemRarity.Normalny;
			if (ItemsUsed == 0) {
				PobierzItemy(this.GrupaItemow, RarityItemow);
			} else {
				PobierzItemyPobrane(this.GrupaItemow, RarityItemow);
			}
		}
		if (GUILayout.Button("Zadkie (" + ItemZ.ToString() + ")")) {
			RarityItemow = EItemRarity.Zadki;
			if (ItemsUsed == 0) {
				PobierzItemy(this.GrupaItemow, RarityItemow);
			} else {
				PobierzItemyPobrane(this.GrupaItemow, RarityItemow);
			}
		}
		if (GUILayout.Button("Bardzo Zadkie (" + ItemBz.ToString() + ")")) {
			RarityItemow = EItemRarity.BardzoZadki;
			if (ItemsUsed == 0) {
				PobierzItemy(this.GrupaItemow, RarityItemow);
			} else {
				PobierzItemyPobrane(this.GrupaItemow, RarityItemow);
			}
		}
		GUILayout.EndHorizontal();

		ScrolPosItems = GUILayout.BeginScrollView(ScrolPosItems);
		
		GUI.color = Color.white;
		// Each entry's Message holds the item key and Kolor holds its tint. Clicking spawns that
		// item at the player's generator position.
		for ( int i = 0; i < KluczeItemow.Count; i++ ) {
			GUI.color = KluczeItemow[i].Kolor;
			if ( GUILayout.Button(KluczeItemow[i].Message)) {
				ItemsGenerator.Instance.DodajItemOKluczu(KluczeItemow[i].Message ,  PlayerControler.Instance.ItemGeneratorPosition.position);
			}
		}
		GUI.color = Color.white;
		GUILayout.EndScrollView();

		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	/// <summary>
	/// Filled by ItemsGenerator through the ref parameter of PobierzItemy or PobierzItemyPobrane.
	/// </summary>
	public List<ConsoleMessage> KluczeItemow = new List<ConsoleMessage>();
	#endregion
	#region Elementy
	/// <summary>
	/// Stores the sum of active and removed elements of the group in IlosciElementow, which the
	/// next button label reads.
	/// </summary>
	private void LiczIloscElementow( EElementGroup _Grupa) {
		var _E = ElementsDataBase.Instance.GetContener(_Grupa);
		IlosciElementow = _E.Elementy.Count + _E.ElementyUsuniete.Count;
	}

	
	Vector2 ScrolPosElement;
	Vector2 ScrolPosCatElement;
	/// <summary>
	/// Container whose elements are listed in the right column. The selected group is highlighted
	/// yellow, and opening the Elementy tab resets it to ElementyNIszczone.
	/// </summary>
	public MapElementsCaontainer ElementyMapy;
	private int IlosciElementow = 0;
	/// <summary>
	/// Element browser. The left column lists every container from ElementsDataBase; the right
	/// column lists the selected container's active and removed elements, and clicking one spawns
	/// it.
	/// </summary>
	public void Elementy() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(ItemyRect, _Skin);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();

		ScrolPosCatElement = GUILayout.BeginScrollView(ScrolPosCatElement);
		var _Konteners = ElementsDataBase.Instance.KonteneryElementow;
		for (int i = 0; i < _Konteners.Count; i++) {
			var _Cc = _Konteners[i];
			LiczIloscElementow(_Cc.Grupa);
			string _Gn = _Cc.Grupa.ToString();
			if (_Cc == ElementyMapy) {
				GUI.color = Color.yellow;
			} else {
				GUI.color = Color.white;
			}
			// Label format: group name, then (active plus removed) in parentheses, then the
			// container's own Count in brackets.
			if (GUILayout.Button(_Gn + " (" + IlosciElementow.ToString() + ") [ " + _Cc.Count.ToString() + " ]")) {
				ElementyMapy = ElementsDataBase.Instance.GetContener(_Cc.Grupa);
			}
		}
		GUILayout.EndScrollView();

		GUILayout.EndVertical();

		GUILayout.BeginVertical();

		ScrolPosElement = GUILayout.BeginScrollView(ScrolPosElement);
		GUI.color = Color.white;
		if (ElementyMapy != null) {
			// Boss containers pass true to DrawListElements, which sends their spawns down the
			// boss-room path of SpawnElement.
			if (ElementyMapy.Grupa != EElementGroup.Bosowie) {
				DrawListElements(ElementyMapy.Elementy);
				GUI.color = Color.yellow;
				DrawListElements(ElementyMapy.ElementyUsuniete);
			} else {
				DrawListElements(ElementyMapy.Elementy, true);
				GUI.color = Color.yellow;
				DrawListElements(ElementyMapy.ElementyUsuniete, true);
			}
		}
		GUI.color = Color.white;
		GUILayout.EndScrollView();
		
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	/// <summary>
	/// Spawns one map element. A boss replaces the existing boss at the centre of the boss fight
	/// room. Any other element goes on a random walkable node near the player, after which the
	/// pathfinding graph around it is refreshed. Both paths increment the element's Count. A null
	/// element is ignored.
	/// </summary>
	private void SpawnElement(MapElement _El, Enemies.EEnemySkilType Skile, bool _isBoss) {
		if (_El == null) { return; }
		if (_isBoss) {
			// Only the first boss fight room is used. Indexing [0] throws when the query returns
			// no rooms.
			var _Pokoje = LevelGenerator.Instance.GameMap.PobierzPokoje(ERoomType.Special, ERoomDestination.BoosFightRoom, ERoomContains.All);
			LevelRoom _R = _Pokoje[0];
			LevelRoom _R1 = _R;
			if (_R1 != null) {
				// The event is broadcast to find the boss already on the map. That boss has its
				// loot, XP and currency-drop component removed before it is destroyed, so removing
				// it gives no rewards.
				var Event = new Event_BossOnMap();
				GameEvents.Broadcast( "Event_IsBossOnMap" , Event );
				var Boss = Event.Boss;
				if (Boss != null) {
					GameHelper.DisableLoot(Boss);
					GameHelper.DisableXp(Boss);
          Itemy.SpawnBossWalutaOnDestroy _BossDeath =  Boss.GetComponent<Itemy.SpawnBossWalutaOnDestroy>();
					if (_BossDeath != null) {
						GameObject.DestroyImmediate(_BossDeath);
					}
					ObjectPoolManager.DestroyPooled(Boss, EPoolOptions.DontUsePool);
				}
				MapElement _Me = _El;
				// The room centre is in pixels; PixelToUnit converts it to world units, and z
				// comes from the shared Z_2 layer.
				Vector2 _Vc = _R1.RoomRect.Center;
				Vector3 _V = GameHelper.PixelToUnit(_Vc);
				_V.z = ZMenager.Instance.Z_2;
				Vector3 _Vr = Vector3.zero;
				// Elements that allow rotation get a random Z rotation; others spawn unrotated.
				if (_Me.MogeObracac) {
					_Vr = GameHelper.RandomRotateZ_360();
				}
				GameObject _Go = ObjectPoolManager.CreatePooled(_Me.Obiekt, _V, Quaternion.Euler(_Vr), EPoolOptions.DontUsePool);
				// Count is what DrawListElements uses to colour elements that have already been
				// spawned.
				_Me.Count++;
			}
		}else{
		// Non-boss path. Candidate nodes come from a box of size 9 centred on the player with z
		// flattened to 0, so they lie within 4.5 units on each axis.
		Vector3 _PlayerPozition = PlayerControler.Instance.transform.position;
		_PlayerPozition.z = 0f;
		Vector3 Bound = new Vector3(9f, 9f, 0f);
		var _Lista = LevelGenerator.Instance.GrafKolizji.GetWalkableNodesInArea(new Bounds(_PlayerPozition, Bound) , 3f);
		if (_Lista != null && _Lista.Count > 0) {
			// The int overload of Random.Range excludes the maximum; with 4 nodes, the index is 0
			// to 3. If no node is found, nothing spawns and Count is unchanged.
			int _R = UnityEngine.Random.Range(0, _Lista.Count);
			Vector3 _V = (Vector3)_Lista[_R].position;
			_V.z = ZMenager.Instance.Z_2;
			Vector3 _Vr = Vector3.zero;
			if (_El.MogeObracac) {
				_Vr = GameHelper.RandomRotateZ_360();
			}
			GameObject _Go = ObjectPoolManager.CreatePooled(_El.Obiekt, _V, Quaternion.Euler(_Vr), EPoolOptions.DontUsePool);
			_El.Count++;
			// Normal monsters get no message. DontRequireReceiver lets objects without a handler
			// ignore it.
			if (Skile != Enemies.EEnemySkilType.Normalny) {
				_Go.BroadcastMessage("MESSAGE_CREATE_MONSTER_SPECIAL", Skile, SendMessageOptions.DontRequireReceiver);
			}
			// Trigger colliders are excluded from 2D raycasts while the graph area around the new
			// object updates, then the setting is set back to true whatever it was before.
			Physics2D.raycastsHitTriggers = false;
			var _G = new Pathfinding.GraphUpdateObject(new Bounds(_V, Bound));
			LevelGenerator.Instance.GrafKolizji.UpdateArea(_G);
			Physics2D.raycastsHitTriggers = true;
		}
		}
	}
	/// <summary>
	/// Draws one button per element. Already-spawned elements are yellow in the active list and
	/// green in the removed list; never-spawned ones are white. These per-item colours override the
	/// yellow the caller sets before the removed list.
	/// </summary>
	private void DrawListElements(List<MapElement> _Lista, bool _Bosowie = false) {
		EElementGroup _E = ElementyMapy.Grupa;
		bool _kolo = false;
		if (_Lista == ElementyMapy.ElementyUsuniete) {
			_kolo = true;
		}
		for (int i = 0; i < _Lista.Count; i++) {
			if (_Lista[i].Count > 0) {
				if (!_kolo) {
					GUI.color = Color.yellow;
				} else {
					GUI.color = Color.green;
				}
			} else {
				GUI.color = Color.white;
			}
			// Potwory get three buttons that spawn with normal, Zadki ("No") or BardzoZadki ("Bz")
			// skills. MiniBosowie always spawn with MiniBoss, and every other group spawns
			// Normalny.
			if ( _E != EElementGroup.Potwory) {
				if (_E == EElementGroup.MiniBosowie) {
					if (GUILayout.Button(_Lista[i].KLucz + " (" + _Lista[i].Count.ToString() + ") - waga: " + _Lista[i].Waga.ToString())) {
						SpawnElement(_Lista[i], Enemies.EEnemySkilType.MiniBoss, _Bosowie);
					}
				} else {
					if (GUILayout.Button(_Lista[i].KLucz + " (" + _Lista[i].Count.ToString() + ") - waga: " + _Lista[i].Waga.ToString())) {
						SpawnElement(_Lista[i], Enemies.EEnemySkilType.Normalny, _Bosowie);
					}
				}
			} else {
				GUILayout.BeginHorizontal();
				if (GUILayout.Button(_Lista[i].KLucz + " (" + _Lista[i].Count.ToString() + ") - waga: " + _Lista[i].Waga.ToString())) {
					SpawnElement(_Lista[i], Enemies.EEnemySkilType.Normalny, _Bosowie);
				}
				if (GUILayout.Button("No")) {
					SpawnElement(_Lista[i], Enemies.EEnemySkilType.Zadki, _Bosowie);
				}
				if (GUILayout.Button("Bz")) {
					SpawnElement(_Lista[i], Enemies.EEnemySkilType.BardzoZadki, _Bosowie);
				}
				GUILayout.EndHorizontal();
			}
		}
	}
	#endregion
	#region Jezyk
	/// <summary>
	/// Shows the current language and one button per available language that switches LangMenager
	/// to it, plus an on-demand character count.
	/// </summary>
	private void Jezyk() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(DzwiekiRect, _Skin);
		GUILayout.BeginVertical();
		GUI.color = Color.white;
		GUILayout.Label(LangMenager.Instance.Jezyk);
		for (int i = 0; i < LangMenager.Instance.DostepneJezyki.Count; i++) {
			if (GUILayout.Button(LangMenager.Instance.DostepneJezyki[i])) {
				LangMenager.Instance.Jezyk = LangMenager.Instance.DostepneJezyki[i];
			}
		}
		GUILayout.Space(15f);
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Ilosc znakow")) {
			// Computed only when clicked. The label shows the last result, which is 0 until the
			// first click.
			IloscZakow = LangMenager.Instance.CalculateLanguage();
		}
		GUILayout.Space(15f);
		GUILayout.Label("Ilosc znakow: " + IloscZakow.ToString());
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	private int IloscZakow = 0;
	#endregion
	#region Trudnosc


	/// <summary>
	/// Sets the difficulty and the current level. Each level button also sets LockAktualnyPoziom
	/// along with the level.
	/// </summary>
	private void Trudnosc() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(DzwiekiRect, _Skin);
		GUILayout.BeginVertical();
		GUI.color = Color.white;

		GUILayout.Label("Poziom trudnosci:");
		GUILayout.Label(GameSettings.PoziomTrudnosci.ToString());
		if (GUILayout.Button("Normal")) {
			GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
		}
		if (GUILayout.Button("Koszmar")) {
			GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Koszmar;
		}
		if (GUILayout.Button("Pieklo")) {
			GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Pieklo;
		}
		GUILayout.Label("Aktualny pozim levelu:");
		GUILayout.Label(GameSettings.AktualnyPoziom.ToString());
		if (GUILayout.Button("Poziom 1")) {
			GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_1;
			GameSettings.LockAktualnyPoziom = true;
		}
		if (GUILayout.Button("Poziom 2")) {
			GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_2;
			GameSettings.LockAktualnyPoziom = true;
		}
		if (GUILayout.Button("Poziom 3")) {
			GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_3;
			GameSettings.LockAktualnyPoziom = true;
		}
		if (GUILayout.Button("Poziom 4")) {
			GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_4;
			GameSettings.LockAktualnyPoziom = true;
		}

		if (GUILayout.Button("Poziom 5")) {
			GameSettings.AktualnyPoziom = ERodzajPoziomu.Poziom_5;
			GameSettings.LockAktualnyPoziom = true;
		}
		GUILayout.Space(15f);
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	#endregion
	#region Scen
	/// <summary>
	/// Scene switcher using the legacy Application.LoadLevel API. The level buttons set
	/// PoziomDoWczytania before loading LevelLoader, so the value is in place when the loader scene
	/// starts.
	/// </summary>
	private void PokazSceny() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(DzwiekiRect, _Skin);
		GUILayout.BeginVertical();
		GUI.color = Color.white;
		GUILayout.Label("Aktualna scena: " + Application.loadedLevelName);
		if (GUILayout.Button("EkranStartowy")) {
			Application.LoadLevel("EkranStartowy");
		}
		
		if (GUILayout.Button("Menu")) {
			Application.LoadLevel("Menu");
		}
		if (GUILayout.Button("Las")) {
			Application.LoadLevel("ScenaTestowa");
		}
		if (GUILayout.Button("Podziemia")) {
			GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_2;
			GameSounds.PlayGlobalSound2D("gui_button");
			Application.LoadLevel("LevelLoader");
		}
		if (GUILayout.Button("Bagna")) {
			GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_3;
			GameSounds.PlayGlobalSound2D("gui_button");
			Application.LoadLevel("LevelLoader");
		}
    if ( GUILayout.Button("Pustkowia")) {
      GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_4;
			GameSounds.PlayGlobalSound2D("gui_button");
      Application.LoadLevel("LevelLoader");
    }
    if (GUILayout.Button("Cmentarz")) {
      GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_5;
			GameSounds.PlayGlobalSound2D("gui_button");
      Application.LoadLevel("LevelLoader");
    }
		GUILayout.Space(24f);
		if (GUILayout.Button("Test swiatel")) {
			Application.LoadLevel("TestSwiatel");
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	#endregion
	#region Inne
	/// <summary>
	/// Path text passed to the statistics report, edited in the Inne panel.
	/// </summary>
	public string Sciezkazapisu = "G";
	private void Inne() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(DzwiekiRect, _Skin);
		GUILayout.BeginVertical();
		GUI.color = Color.white;
		GUILayout.BeginHorizontal();
			Sciezkazapisu = GUILayout.TextArea(Sciezkazapisu);
			if (GUILayout.Button("Drukuj statystyki")) {
                // Any exception from the report is caught and discarded with nothing logged, so a
                // failed print shows no message.
                try {
                    GameConsolaRaport _g = new GameConsolaRaport();
				    _g.DrukujRaport(Sciezkazapisu);
                } catch {
                    //nic
                }
			}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
			GUILayout.Label("Gracz Niesmiertelny: ");
			// The button label shows the current flag, and clicking flips it; the camera toggle
			// below works the same way.
			if (GUILayout.Button(GameSettings.PlayerUnkilable.ToString())) {
				GameSettings.PlayerUnkilable = !GameSettings.PlayerUnkilable;
			}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Wolna Kamera ");
		if (GUILayout.Button(GameSettings.FreeCamera.ToString())) {
			GameSettings.FreeCamera = !GameSettings.FreeCamera;
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Dodawanie XP");
		if (GUILayout.Button("Dodaj 500 Xp")) {
			global::TalentsMenager.Instance.DodajXP(500);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Losuje Itemy");
		if (GUILayout.Button("Losuj itemy")) {
			Vector3 _V = PlayerControler.Instance.ItemGeneratorPosition.position;
			// Rolls one item of each listed kind at a 100f value, then 3 to 12 passive items,
			// because Random.Range(3, 13) excludes 13.
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Buty , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Glowa , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Peleryna , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Rece , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Pocisk , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.PociskSpecjalny , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.UzywanePrzyKliknieciuZCD , 100f, _V);
			ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.UzywanePrzyKliknieciu , 100f, _V);
			int _Ilosc = UnityEngine.Random.Range(3, 13);
			for (int i = 0; i < _Ilosc; i++) {
				ItemsGenerator.Instance.LoasujItemWypadajacy(EItemyLosowane.Pasywne , 100f, _V);
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Zmiana efektow");
		if (GUILayout.Button("Zmien Efekty")) {
			var _Cc = Camera.main.gameObject;
			// Every post effect on the main camera is flipped separately, so effects that start in
			// mixed states stay mixed.
			var _Effekty = _Cc.GetComponents<UnityStandardAssets.ImageEffects.PostEffectsBase>();
			if (_Effekty != null) {
				for (int i = 0; i < _Effekty.Length; i++) {
					var _Efek = _Effekty[i];
					_Efek.enabled = !_Efek.enabled;
				}
			}
		}
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		// Klatki is a smoothed frame time in seconds. For example, 0.02 shows "20.0 ms (50 fps)".
		// Before Update has raised it from 0, the fps division gives infinity.
		float _ms = Klatki * 1000.0f;
		float _fps = 1.0f / Klatki;
		string _Label = string.Format("{0:0.0} ms ({1:0.} fps)", _ms, _fps);
		GUILayout.Label("Klatki: ");
		GUILayout.Label(_Label);
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Kamera ascpect");
		GUILayout.Label("Kamera size: " + Camera.main.orthographicSize.ToString());
		GUILayout.Label("Ustawienia size:  " + GameSettings.CameraOrtoSize.ToString());
		GUILayout.EndHorizontal();
		// Shows two candidate language folders, under StreamingAssets and under the data path, for
		// comparison.
		string _ForPath = Application.streamingAssetsPath;
		string _ForData = Application.dataPath;


		string folderName = "English";
		string directoryName = "Languages";
		string pathOutsideData = System.IO.Path.Combine(_ForPath, directoryName);
		string langPathFlale = System.IO.Path.Combine(pathOutsideData, folderName);

		string pathInsideData = System.IO.Path.Combine(_ForData, directoryName);
		string langPath = System.IO.Path.Combine(pathInsideData, folderName);
		GUILayout.Label(langPath);
		GUILayout.Label(langPathFlale);

		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	/// <summary>
	/// Exponential moving average of Time.deltaTime, updated in Update.
	/// </summary>
	private float Klatki = 0f;
	#endregion
	#region Achievementy
	/// <summary>
	/// Achievement and group selected in the Achiewmenty panel; both default to the first entry
	/// when null.
	/// </summary>
	private GameAchievement ActiveAchie;
	private GameAchievementGroup ActiveAchieGroup;
	Vector2 ScrolAchiePosElement;
	Vector2 ScrolAchieGrupPosElement;
	private void Achiewmenty() {
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(ItemyRect, _Skin);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Wartosc:");
		AchiCount = GUILayout.TextField(AchiCount);
		GUILayout.EndHorizontal();
		if (AchievementsSystem.Instance.SteamOnline) {
			GUILayout.BeginHorizontal();
			GUILayout.Label("Wyczysc Achievementy STEAM");
			if (GUILayout.Button("Czysc")) {
				AchievementsSystem.Instance.SteamClear();
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.BeginHorizontal();

		// AchiCount is the amount sent by the per-counter buttons. Empty or non-numeric text falls
		// back to 1; "abc" gives 1 and "5" gives 5.
		int _Ilsoc = 1;
		try {
			_Ilsoc = int.Parse(AchiCount);
		} catch {
			_Ilsoc = 1;
		}
		GUILayout.BeginVertical();
		ScrolAchieGrupPosElement = GUILayout.BeginScrollView(ScrolAchieGrupPosElement);
		List<GameAchievementGroup> _Grupy = AchievementsSystem.Instance.Dynamiczne;
		// The first group is selected only when nothing is selected yet and at least one group
		// exists.
		if ( this.ActiveAchieGroup == null && _Grupy.Count > 0 ) {
			this.ActiveAchieGroup = _Grupy[0];
		}
		for (int i = 0; i < _Grupy.Count; i++) {
			GameAchievementGroup _G = _Grupy[i];
			if (this.ActiveAchieGroup == _G) {
				GUI.color = Color.yellow;
			} else {
				GUI.color = Color.white;
			}
			string _Akl = _G.Grupa + " ( " + _G.Achievementy.Count.ToString() + " )";
			if ( GUILayout.Button( _Akl)) {
				this.ActiveAchieGroup = _G;

			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		// The first achievement is picked only when none is selected. Switching groups keeps the
		// old selection.
		if( this.ActiveAchie == null && this.ActiveAchieGroup != null && this.ActiveAchieGroup.Achievementy.Count > 0) {
			this.ActiveAchie = this.ActiveAchieGroup.Achievementy[0];
		}

		GUILayout.BeginVertical();
		ScrolAchiePosElement = GUILayout.BeginScrollView(ScrolAchiePosElement);
		if (this.ActiveAchieGroup != null) {
			List<GameAchievement> _Achi = this.ActiveAchieGroup.Achievementy;
			for (int i = 0; i < _Achi.Count; i++) {
				GameAchievement _GA = _Achi[i];
				var _Aclucz = _GA.Klucz;
				_Aclucz += " ( ";
				// Label format: key, then target/global/game/level values in parentheses.
				_Aclucz += _GA.WartoscAchievementu.ToString() + "/";
				_Aclucz += _GA.BierzacaWartosc.ToString() + "/";
				_Aclucz += _GA.BierzacaWarstoscGry.ToString() + "/";
				_Aclucz += _GA.BierzacaWartoscLevelu.ToString();
				_Aclucz += " )";


				if (_GA.Widoczny) {
					GUI.color = Color.green;
				} else {
					GUI.color = Color.white;
				}
				if ( this.ActiveAchie == _GA) {
					GUI.color = Color.yellow;
				}
				if ( GUILayout.Button(_Aclucz) ) {
					ActiveAchie = _GA;
				}
				GUILayout.BeginHorizontal();
					GUI.color = Color.white;
					GUILayout.Label("Wartosc: " + _GA.WartoscAchievementu.ToString() );
					// The Global, Gra and Poziom buttons all make the same NauczAchievement call
					// with the parsed amount; only their labels differ.
					if (GUILayout.Button("Global: " + _GA.BierzacaWartosc.ToString())) {
						AchievementsSystem.Instance.NauczAchievement( _GA.Klucz , _Ilsoc);
					}
					if (GUILayout.Button("Gra: " + _GA.BierzacaWarstoscGry.ToString())) {
						AchievementsSystem.Instance.NauczAchievement(_GA.Klucz, _Ilsoc);
					}
					if (GUILayout.Button("Poziom: " + _GA.BierzacaWartoscLevelu.ToString())) {
					AchievementsSystem.Instance.NauczAchievement(_GA.Klucz, _Ilsoc);
					}
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
					GUILayout.Label("Licznik Int: " + _GA.LicznikInt.ToString());
					GUILayout.Label("Licznik  Float: " + _GA.LicznikFloat.ToString());
				GUILayout.EndHorizontal();

				if (AchievementsSystem.Instance.SteamOnline) {
					if (_GA.SteamAchievement) {
						GUILayout.BeginHorizontal();
						GUILayout.Label("STEAM: " + _GA.IsSteamEarned.ToString());
						var _AkluczSteam = "Nauczony";
						if (_GA.IsSteamEarned) {
							GUI.color = Color.green;
						} else {
							GUI.color = Color.white;
							_AkluczSteam = "Nie nauczony";
						}
						// Steam-backed achievements get a button that unlocks them when not yet
						// earned and clears them when earned.
						if (GUILayout.Button(_AkluczSteam)) {
							if (!_GA.IsSteamEarned) {
								AchievementsSystem.Instance.UnlockAchievement(_GA);
							} else {
								AchievementsSystem.Instance.ClearAchievement(_GA);
							}
						}
						GUI.color = Color.white;
						GUILayout.EndHorizontal();
					}
				}
			}
		}
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		if ( this.ActiveAchie != null) {
			GUILayout.BeginVertical();
			var _AchAU = this.ActiveAchie;
			if (_AchAU.NauczonyGlobalny) {
				GUI.color = Color.green;
			} else {
				GUI.color = Color.white;
			}
			// Toggles the global state. If it is already learned, the current value is reset to 0;
			// otherwise NauczAchievement is called with the full target.
			if ( GUILayout.Button("Achievement Globalny") ) {
				if ( _AchAU.NauczonyGlobalny) {
					_AchAU.BierzacaWartosc = 0;
				} else {
					AchievementsSystem.Instance.NauczAchievement(_AchAU.Klucz, _AchAU.WartoscAchievementu);
				}
			}
			if (_AchAU.NauczonyGra) {
				GUI.color = Color.green;
			} else {
				GUI.color = Color.white;
			}
			// The game and level toggles write the counters directly, either 0 or the full target,
			// without calling AchievementsSystem.
			if ( GUILayout.Button("Achievement Gry") ) {
				if (_AchAU.NauczonyGra) {
					_AchAU.BierzacaWarstoscGry = 0;
				} else {
					_AchAU.BierzacaWarstoscGry = _AchAU.WartoscAchievementu;
				}
			}
			if (_AchAU.NauczonyPoziom) {
				GUI.color = Color.green;
			} else {
				GUI.color = Color.white;
			}
			if (GUILayout.Button("Achievement Poziomu")) {
				if (_AchAU.NauczonyPoziom) {
					_AchAU.BierzacaWartoscLevelu = 0;
				} else {
					_AchAU.BierzacaWartoscLevelu = _AchAU.WartoscAchievementu;
				}
			}
			GUI.color = Color.white;
			GUILayout.EndVertical();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		GUI.color = Color.white;
	}
	/// <summary>
	/// Text of the Wartosc field. It is parsed on every pass in Achiewmenty.
	/// </summary>
	private string AchiCount = "1";

	#endregion


	void Start() {
		
	}

	string Klucz_Itemu = string.Empty;

	// Update is called once per frame
	void Update() {
		// With GameSettings.CON off, neither the toggle key nor the frame-time average runs.
		if (!GameSettings.CON) {
			return;
		}
		// The toggle is skipped while GUIUtility.hotControl is non-zero, which is while a GUI
		// control is held.
		if (Input.GetKeyDown(KeyCode.C) && GUIUtility.hotControl == 0 ) {
			KonsolaWlaczona = !KonsolaWlaczona;
		}
		
		// Moves Klatki a tenth of the way toward this frame's delta. For example, from 0.02 with
		// delta 0.03 it becomes 0.021.
		Klatki += (Time.deltaTime - Klatki) * 0.1f;
	}
	#region OnGUI
	/// <summary>
	/// Tab numbers: 0 console, 1 stats, 2 sounds, 3 items, 4 language, 5 difficulty, 6 scenes, 7
	/// elements, 8 other, 9 achievements.
	/// </summary>
	private int TabIndex = 0;
	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, so the counting and
	/// reading inside the panels runs on each call.
	/// </summary>
	void OnGUI() {
		if (!KonsolaWlaczona) {
			return;
		}
		if (!GameSettings.CON) {
			return;
		}
		var _Skin = GUI.skin.box;
		GUILayout.BeginArea(TabRect, _Skin);
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Konsola")) {
			TabIndex = 0;
		}
		if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
			if (GUILayout.Button("Statystyki")) {
				TabIndex = 1;
			}
		}
		if (GUILayout.Button("Dzwieki")) {
			TabIndex = 2;
		}
		if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
			if (GUILayout.Button("Itemy")) {
				TabIndex = 3;
				// Opening the Itemy tab returns to by-group mode and refills the list for the
				// remembered group and rarity.
				ItemsUsed = 0;
				PobierzItemy(this.GrupaItemow, RarityItemow);
			}
		}
		if (GUILayout.Button("Jezyk")) {
			TabIndex = 4;
		}
		if (GUILayout.Button("Trudnosc")) {
			TabIndex = 5;
		}
		if (GUILayout.Button("Sceny")) {
			TabIndex = 6;
		}
		if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
			if (GUILayout.Button("Elementy")) {
				TabIndex = 7;
				// Opening the Elementy tab always reselects the ElementyNIszczone container.
				this.ElementyMapy = ElementsDataBase.Instance.GetContener( EElementGroup.ElementyNIszczone);
			}
		}
		if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
			if (GUILayout.Button("Inne")) {
				TabIndex = 8;
			}
		}
		if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
			if (GUILayout.Button("Achie")) {
				TabIndex = 9;
			}
		}
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		// The level-only tabs check the scene kind again here, so a TabIndex left over from a
		// level scene draws nothing elsewhere.
		if (TabIndex == 0) {
			Konsola();
		} else if (TabIndex == 1) {
			if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
				Statystyki();
			}
		} else if (TabIndex == 2) {
			Dzwieki();
		} else if (TabIndex == 3) {
			if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
				Itemy();
			}
		} else if (TabIndex == 4) {
			Jezyk();
		} else if (TabIndex == 5) {
			Trudnosc();
		} else if (TabIndex == 6) {
			PokazSceny();
		} else if (TabIndex == 7) {
			if ( GameSettings.RodzajSceny == ERodzajSceny.Poziom) {
				Elementy();
			}
		} else if (TabIndex == 8) {
			Inne();
		} else if (TabIndex == 9) {
			Achiewmenty();
		}
	}
	#endregion
}
