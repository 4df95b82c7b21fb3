using System;

[Flags]
public enum ERoomDestination {
    All = 0,
    NormalRoom = 1,
    PlayerRoom = 2,// zarezerwowane dla playera
    BoosRoom = 4, //zarezerwowane dla bossa
    SecretRoom = 8, //na pokoj specjalny
    BoosFightRoom = 16, //na pokoj sam walki z bosem
    ObszarPozaStrefa = 32 //stala sciana na gorze i zdrzewami na bokach
}
