/// <summary>
/// Five members valued 0 to 4, with Gracz as the default.
/// </summary>
public enum EZadajacyObrazenia {
    Gracz,
    Potwor,
    Boss,
    Friendly,
    Zabijacz
}
