public enum EItemType {
    Pocisk,
    PociskSpecjalny,
    UzywanePrzyKliknieciu = 3, //np cos dajacego stacka nagle itp, buty
    UzywanePrzyKliknieciuZCD, //np cos dajacego stacka nagle itp, buty
    ZuzywajacySiePrzyWzieciu, //np mikstura.miecz uderze w kogos
    Pasywne, //nazwa support
    Buty,
    Peleryna,
    Rece, //Zbroja, hełm...
    Glowa,
    Pet,
    Niezidentyfikowany
}
