/*
 * Three spawn modes numbered 0 to 2, with SpawnujNaPozycjiGracza as the default.
 */
namespace Enemies {
    public enum ESkilEnemySpawnMode {
        SpawnujNaPozycjiGracza,
        SpawnujLosowoKoloGracza,
        BufynaPotwory
    }
}
