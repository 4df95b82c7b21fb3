using UnityEngine;

public enum ESortingLayer {
    Odchlan =0,
    Tile =1,
    BrudNaTile = 2,
    ElementyPodloza = 3,
    Plotki =4,
    SrodowiskoNiskie=5,
    Krew=6,
    Zwloki =7,
    Itemy = 8, //itemy znajdujace sie na zimniej plaszczyznie
    EfektyPodGraczem = 9,
    Gracz=10,
    EfektyNadGraczem = 11,
    PotworyChodzace =12,
    PotworyLatajace_1=13,
    PociskiSpele =14,
    DrzewaPokoju = 15, //Drzewa pokoju gdzie na specjalnej pustej piersszczyznie istanieja drzewa
    DrzewaOtaczajace=16,
    PotworyLatajaceWysokie=17,
    PociskiSpeleWysokie = 18,
    MglyNieParticlowe=19,
    MglyParticlowe =20,
    WarstwaNad=21,
    Default = 22,
    SrodowiskoNiskiePod = 23,
    SrodowiskoNiskieNad = 24
}
