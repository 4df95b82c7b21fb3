/// <summary>
/// Fifteen members with implicit values 0 to 14, from ElementyStatyczne at 0 to UI at 14.
/// </summary>
public enum EPhisycLayer{
    ElementyStatyczne,
    Gracz,
    Gui,
    PociskGracza,
    Itemy,
    GraczKolider,
    ElementNiszczony,
    ElementSpecjalny,
    Potwory,
    PociskPotwora,
    Zwloki,
    PociskFree,
    NiszczoneBezAStar,
    UIIgnore,
    UI

}
