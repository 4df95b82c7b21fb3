using UnityEngine;

public enum EStatystykaGraczaTyp {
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
    SzansaNaItemZadki,
    SzansaNaItemBardzoZadki,
    MagicFindItemuZycia,
    SzansaNaItemZadkiZycia,
    SzansaNaItemBardzozadkiZycia,
    KradziezEnergi,
    RegeneracjaEnergi,
    RedukcjaObrazen,
    Immune,
    SzansaNaUnik,
    DystansPociskMaly,
    DystansPociskDuzy,
    RedukcjaObrazenObszarowych,
    RedukcjaKosztuKupna,
}
