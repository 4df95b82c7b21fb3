/// <summary>
/// Explicit values 0 to 3; the first three match EElementRarity by name and number, and Wszytskie
/// takes 3.
/// </summary>
public enum EItemyLosowaneRarity {
    Normalny = 0,
    Zadki = 1,
    BardzoZadki = 2,
    Wszytskie=3
}
