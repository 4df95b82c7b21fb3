/// <summary>
/// Two values: UzyjNaCelowniku is 0 and the default, UzyjNaGraczu is 1.
/// </summary>
public enum EPotworSkilUse {
    UzyjNaCelowniku,
    UzyjNaGraczu,
}
