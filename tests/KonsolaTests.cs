/*
 * Opens the developer console with key C and works it through clicks on labels found in the screen
 * dump: tab contents, spawning an item and a boulder near the hero, and switching language,
 * difficulty and scenes. It also writes item reports to a typed drive and tests teleporting with
 * K. Kliknij finds buttons whose labels carry changing numbers. Dispose puts back the static
 * settings and working directory that the tests change.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Elementy;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Konsola deweloperska (GameConsole), raport itemow (GameConsolaRaport) i teleport do bossa (K). Wszystko za GameSettings.CON,
    /// ktory wlacza tylko adm.xml z haslem: kazdy test wlacza go sam, po zaladowaniu sceny (AchievementsSystem.ConAct go zeruje).
    /// </summary>
    [Collection("Gra")]
    public class KonsolaTests : IDisposable
    {
        /// <summary>
        /// Captured when each test's instance is built, so Dispose can undo the SetCurrentDirectory
        /// in the report test.
        /// </summary>
        readonly string katalog = Directory.GetCurrentDirectory();

        /// <summary>
        /// xUnit calls this after each test; without it CON, the Pieklo difficulty or a changed
        /// directory would leak into later tests in the collection.
        /// </summary>
        public void Dispose()
        {
            GameSettings.CON = false;
            GameSettings.PoziomTrudnosci = EPoziomTrudnosci.Normal;
            GameSettings.PoziomDoWczytania = ERodzajPoziomu.Poziom_1;
            Directory.SetCurrentDirectory(katalog);
        }

        /// <summary>Przycisk konsoli, ktorego napis zaczyna sie od poczatek (napisy niosa liczby z baz).</summary>
        static void Kliknij(string poczatek)
        {
            // Regex.Escape keeps the "(" literal and [^"]* takes the rest of the label, e.g. a
            // dump line gui Button "StartoweGracza (3)" yields StartoweGracza (3).
            Match m = Regex.Match(Gra.Ekran(), "gui Button \"(" + Regex.Escape(poczatek) + "[^\"]*)\"");
            // The prefix is the assert message, so a failure names the missing button.
            Assert.True(m.Success, poczatek);
            Player.Execute("click \"" + m.Groups[1].Value + "\"");
        }

        static Vector3 Bohater()
        {
            return PlayerControler.Instance.ObiektGracza.position;
        }

        [Fact]
        public void COtwieraIZamykaKonsoleAKazdaZakladkaPokazujeSwojaTresc()
        {
            Gra.Zaladuj("ScenaTestowa");
            Player.Frames(1);
            GameSettings.CON = true;
            // Before C is pressed the dump holds no gui lines, so the console is closed.
            Assert.DoesNotContain("gui ", Gra.Ekran());

            Player.Execute("key C");
            // Each tab is clicked in turn and must show a fragment of its own content.
            foreach (var (zakladka, tresc) in new[]
            {
                ("Statystyki", "Zycie: 100 / 100"), ("Dzwieki", "Kolory otoczenia"), ("Itemy", "StartoweGracza ("), ("Jezyk", "Ilosc znakow"),
                ("Trudnosc", "Poziom trudnosci:"), ("Sceny", "Aktualna scena: ScenaTestowa"), ("Elementy", "KamieniePokoju ("),
                ("Inne", "Drukuj statystyki"), ("Achie", "Achievement Globalny"), ("Konsola", "Dodaj Item"),
            })
            {
                Player.Execute("click \"" + zakladka + "\"");
                Assert.Contains(tresc, Gra.Ekran());
            }

            // zakladka elementow liczy elementy grupy postawione przez generator
            Player.Execute("click \"Elementy\"");
            // The expected count is the number of children under the generator's group object; the
            // label must show it as [ n ].
            int kamienie = GameObject.Find("Elementy_KamieniePokoju").transform.childCount;
            Assert.True(kamienie > 0);
            Assert.Matches("KamieniePokoju \\(\\d+\\) \\[ " + kamienie + " \\]", Gra.Ekran());

            Player.Execute("key C");
            Assert.DoesNotContain("gui ", Gra.Ekran());
        }

        [Fact]
        public void KonsolaStawiaItemIElementObokBohateraZmieniaJezykTrudnoscISceny()
        {
            Gra.Zaladuj("ScenaTestowa");
            Player.Frames(1);
            GameSettings.CON = true;
            Player.Execute("key C");

            Player.Execute("click \"Itemy\"");
            Kliknij("StartoweGracza (");
            // The spawn button's label is the item key itself.
            Player.Execute("click \"" + Start.PrefabyPoziomu.PociskDuzyStartowy + "\"");
            ItemLezacy item = UnityEngine.Object.FindObjectOfType<ItemLezacy>();
            Assert.Equal(Start.PrefabyPoziomu.PociskDuzyStartowy, item.Item.Klucz);
            Assert.True(Vector3.Distance(item.transform.position, Bohater()) < 1.5f);

            Player.Execute("click \"Elementy\"");
            Kliknij("KamieniePokoju (");
            // The generator already placed boulders, so the count is taken before the click and
            // the check is +1, not an absolute number.
            int glazy = UnityEngine.Object.FindObjectsOfType<ElementKolizja>().Count(e => e.name.StartsWith("Glaz"));
            Kliknij("glaz (");
            ElementKolizja[] poKliku = UnityEngine.Object.FindObjectsOfType<ElementKolizja>().Where(e => e.name.StartsWith("Glaz")).ToArray();
            Assert.Equal(glazy + 1, poKliku.Length);
            // The new boulder is not singled out: any boulder within 4.5 units of the hero on both
            // axes passes.
            Assert.Contains(poKliku, e => Mathf.Abs(e.transform.position.x - Bohater().x) <= 4.5f && Mathf.Abs(e.transform.position.y - Bohater().y) <= 4.5f);

            Player.Execute("click \"Jezyk\"");
            Player.Execute("click \"Angielski\"");
            Assert.Equal("Angielski", LangMenager.Instance.Jezyk);
            Assert.Contains("\"Map [M]\"", Gra.Ekran());

            Player.Execute("click \"Trudnosc\"");
            Player.Execute("click \"Pieklo\"");
            Assert.Equal(EPoziomTrudnosci.Pieklo, GameSettings.PoziomTrudnosci);

            Player.Execute("click \"Sceny\"");
            Player.Execute("click \"Menu\"");
            Assert.Equal("Menu", Application.loadedLevelName);
            Player.Execute("key C");
            Player.Execute("click \"Sceny\"");
            Player.Execute("click \"Podziemia\"");
            // Podziemia goes through LevelLoader first; the target scene is loaded once the six
            // seconds below have passed.
            Assert.Equal("LevelLoader", Application.loadedLevelName);
            Player.Execute("seconds 6");
            Assert.Equal("Podziemia", Application.loadedLevelName);
        }

        [Fact]
        public void RaportItemowZapisujeNaWpisanymDyskuItemyBazy()
        {
            Gra.Zaladuj("ScenaTestowa");
            // The report goes to a relative path, so it lands inside the test's own temporary
            // folder.
            Directory.SetCurrentDirectory(Application.persistentDataPath);
            Player.Frames(1);
            GameSettings.CON = true;
            Player.Execute("key C");
            Player.Execute("click \"Inne\"");
            Player.Execute("click \"G\"");
            // The backspace character deletes the current drive letter G and X is typed in its
            // place.
            Player.Execute("type \bX");
            Player.Execute("click \"Drukuj statystyki\"");

            // The expected keys are every item from all three rarity lists of every container.
            string[] klucze = ItemsDataBase.Instance.Kontenery.Values
                .SelectMany(k => k.ItemyNormalne.Concat(k.ItemyZadkie).Concat(k.ItemyBardzoZadkie)).Select(i => i.Klucz).ToArray();
            Assert.NotEmpty(klucze);
            XDocument wagi = XDocument.Parse(File.ReadAllText(Path.Combine("X:", "RaportWag.xml")));
            // Both sides are sorted, so order does not matter but duplicate keys must match.
            Assert.Equal(klucze.OrderBy(k => k), wagi.Descendants("Item").Select(i => (string)i.Attribute("Klucz")).OrderBy(k => k));
            XDocument itemy = XDocument.Parse(File.ReadAllText(Path.Combine("X:", "RaportItemow.xml")));
            Assert.Equal("0", (string)itemy.Root.Element("Errory").Attribute("Iloscbledow"));
        }

        [Fact]
        public void KTeleportujeDoPokojuBossaTylkoZCONKtoregoZlyAdmXmlNieWlacza()
        {
            // adm.xml is written before ScenaTestowa loads, so the load sees a file with a wrong
            // password.
            Gra.Zaladuj("EkranStartowy");
            string enitvare = Path.Combine(Application.persistentDataPath, "Documents", "Enitvare");
            Directory.CreateDirectory(enitvare);
            File.WriteAllText(Path.Combine(enitvare, "adm.xml"), "<adm><psw>zgaduje</psw></adm>");
            GameSettings.CON = true;
            Player.Load("ScenaTestowa");
            Player.Frames(1);
            Assert.False(GameSettings.CON);

            Vector3 start = Bohater();
            Player.Execute("key C");
            Player.Execute("key K");
            Player.Frames(1);
            Assert.DoesNotContain("gui ", Gra.Ekran());
            // With CON off, neither C nor K has any effect: no console appears and the hero stays
            // put.
            Assert.Equal(start, Bohater());

            // Turning CON on after the load shows that K needs only CON, not the console being
            // open.
            GameSettings.CON = true;
            Player.Execute("key K");
            // RoomRect is in pixel units, so the hero's position is converted and truncated to int
            // before the containment test.
            Vector3 piksele = GameHelper.UnitToPIxels(Bohater());
            Assert.True(LevelGenerator.Instance.GameMap.PobierzBossFightRoom().RoomRect.Contains((int)piksele.x, (int)piksele.y));
            Vector3 kamera = Camera.main.transform.position;
            // The camera must already be over the hero in x and y right after the teleport; z is
            // left out.
            Assert.Equal((Bohater().x, Bohater().y), (kamera.x, kamera.y));
        }
    }
}
