using UnityEngine;

public enum ETooltipStatystka {
    Zycie,
    Szybkosc,
    Energia,
    ObrazeniaKrytyczne,//dodatek do wszytkich obrazen
    Pancerz,
    SzansaNaKrytyczne,
    ColdownPociskMaly,
    ColdownElementUzywalny,
    MagicFind,  //dodaje sie 100% do wszystkich szans na upusty przedmiotow -liczone jako item setexstra
    KosztEnergiPociskuzy,
    ObrazeniaPociskMaly,
    ObrazeniaPociskDuzy,
    MagicFindItemuZycia,
    KradziezEnergi,
    RegeneracjaEnergi,
    RedukcjaObrazen,
    SzansaNaUnik,
    DystansPociskMaly,
    DystansPociskDuzy,
    RedukcjaObrazenObszarowych,
    RedukcjaKosztuKupna,


    Obrazenia,
    KosztMany,
    Zasieg,
    ManaPrzyTrafieniu,
    Cooldown,
    UzupelnienieZycia,
    UzupelnienieMany,
    Zloto,
    Klucze,
}
