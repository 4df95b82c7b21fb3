/*
 * Loads the test scene under several seeds and checks that rare elements and every kind of secret
 * turn up in at least one of them. The first test records, over seeds 1 to 6, whether a gold mine,
 * a fight arena and a fleeing element were placed. The second test reads, over seeds 1 to 12,
 * which secret type the generator chose and runs that type's object check on the secret container.
 */
using System.Collections.Generic;
using System.Linq;
using Elementy;
using UnityEngine;
using Xunit;

namespace Testy
{
    /// <summary>Rzadkie elementy i sekrety w kilku poziomach (ziarna 1..): kopalnia zlota w pokoju i kazdy rodzaj sekretu ze swoimi obiektami.</summary>
    [Collection("Gra")]
    public class SekretyTests
    {
        [Fact]
        public void WKilkuPoziomachSaKopalniaZlotaWPokojuArenaIUciekinier()
        {
            HashSet<string> postawione = new HashSet<string>();
            for (int ziarno = 1; ziarno <= 6; ziarno++)
            {
                Gra.Zaladuj("ScenaTestowa", ziarno);
                Transform sekret = LevelGenerator.Instance.ObiektySekretow.transform;
                // A mine counts only when its direct parent is not the secret container, so mines
                // placed as a secret's own objects do not satisfy this check.
                if (Object.FindObjectsOfType<KopalniaZlota>().Any(k => k.transform.parent != sekret)) postawione.Add("kopalnia");
                if (sekret.GetComponentsInChildren<ArenaWalki>().Length > 0) postawione.Add("arena");
                if (sekret.GetComponentsInChildren<ElementUciekajacy>().Length > 0) postawione.Add("uciekinier");
            }
            // A HashSet has no order, so it is sorted before comparing. The test fails unless all
            // three elements appeared in at least one of the six seeds.
            Assert.Equal(new[] { "arena", "kopalnia", "uciekinier" }, postawione.OrderBy(x => x));
        }

        [Fact]
        public void KazdyRodzajSekretuWypadaWKilkuPoziomachZeSwoimiObiektami()
        {
            // Each secret kind maps to a check run on the secret container's children. Shopkeepers
            // pass if there is either a standing shop NPC or an entry window.
            Dictionary<RodzajSekretu, System.Func<Transform, bool>> obiekty = new Dictionary<RodzajSekretu, System.Func<Transform, bool>>
            {
                { RodzajSekretu.ArenaMiniBosow, s => s.GetComponentsInChildren<Monster>().Any(m => m.TypPotwora == Enemies.EEnemySkilType.MiniBoss) },
                { RodzajSekretu.KopalnieZlota, s => s.GetComponentsInChildren<KopalniaZlota>().Length > 0 },
                { RodzajSekretu.ArenyWalki, s => s.GetComponentsInChildren<ArenaWalki>().Length > 0 },
                { RodzajSekretu.Uciekinierzy, s => s.GetComponentsInChildren<ElementUciekajacy>().Length > 0 },
                { RodzajSekretu.Sklepikarze, s => s.GetComponentsInChildren<NpcStojacySklep>().Length + s.GetComponentsInChildren<Start.OknoNaWejscie>().Length > 0 },
            };
            HashSet<RodzajSekretu> postawione = new HashSet<RodzajSekretu>();
            for (int ziarno = 1; ziarno <= 12; ziarno++)
            {
                Gra.Zaladuj("ScenaTestowa", ziarno);
                Mapsecrets sekrety = LevelGenerator.Instance.Sekrety;
                // If the chosen TypSekretu is not a key, the indexer throws KeyNotFoundException
                // and the test fails. A kind is recorded only when its objects were actually
                // found.
                if (obiekty[sekrety.TypSekretu](LevelGenerator.Instance.ObiektySekretow.transform)) postawione.Add(sekrety.TypSekretu);
            }
            // All five kinds must be seen with their objects across the twelve seeds.
            Assert.Equal(obiekty.Keys.OrderBy(r => r), postawione.OrderBy(r => r));
        }
    }
}
