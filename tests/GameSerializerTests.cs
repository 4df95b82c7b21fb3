/*
 * Round-trips a save object through GameSerializer to a file in a fresh temporary folder and
 * checks that every field comes back, including the order of list entries, then overwrites the
 * file with a shorter save. ZapisTestowy and WpisZapisuTestowego are field-only payload types. The
 * Saves subfolder is never created here, so the test passes only if Serialize creates missing
 * directories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Testy
{
    public class ZapisTestowy
    {
        public int BossWaluta;
        /// <summary>
        /// Initialised so that an object built with only BossWaluta set, as in the overwrite step,
        /// carries an empty list rather than null.
        /// </summary>
        public List<WpisZapisuTestowego> Data = new List<WpisZapisuTestowego>();
    }

    public class WpisZapisuTestowego
    {
        public string Klucz;
        public int Wartosc;
        public bool Nauczony;
    }

    [Collection("Gra")]
    public class GameSerializerTests
    {
        [Fact]
        public void ZapisGryWracaZPlikuTakiSamJakZapisany()
        {
            // A new GUID per run keeps runs from sharing a file, and the finally block removes the
            // whole tree even when an assert fails.
            string folder = Path.Combine(Path.GetTempPath(), "razenroth-zapis-" + Guid.NewGuid().ToString("N"));
            string plik = Path.Combine(folder, "Saves", "Saves.drv");
            try
            {
                ZapisTestowy zapis = new ZapisTestowy { BossWaluta = 7 };
                zapis.Data.Add(new WpisZapisuTestowego { Klucz = "licznik_zdobyte_zloto", Wartosc = 120, Nauczony = false });
                zapis.Data.Add(new WpisZapisuTestowego { Klucz = "wid_przejdz_gre", Wartosc = 1, Nauczony = true });

                GameSerializer.Serialize<ZapisTestowy>(plik, zapis);
                ZapisTestowy wczytany = GameSerializer.Deserialize<ZapisTestowy>(plik);

                Assert.Equal(7, wczytany.BossWaluta);
                Assert.Equal(2, wczytany.Data.Count);
                // Entries are checked by index, so the test also requires the list order to
                // survive the round trip.
                Assert.Equal("licznik_zdobyte_zloto", wczytany.Data[0].Klucz);
                Assert.Equal(120, wczytany.Data[0].Wartosc);
                Assert.Equal("wid_przejdz_gre", wczytany.Data[1].Klucz);
                Assert.True(wczytany.Data[1].Nauczony);

                // nadpisanie krotszym zapisem nie zostawia resztek poprzedniego
                GameSerializer.Serialize<ZapisTestowy>(plik, new ZapisTestowy { BossWaluta = 1 });
                Assert.Empty(GameSerializer.Deserialize<ZapisTestowy>(plik).Data);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
