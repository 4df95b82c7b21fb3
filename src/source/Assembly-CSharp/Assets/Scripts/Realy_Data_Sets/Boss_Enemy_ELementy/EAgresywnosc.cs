/// <summary>
/// Six aggressiveness kinds, with values 0 to 5 in declaration order.
/// </summary>
public enum EAgresywnosc {
    Agresywny,
    Glupi,
    Passywny,
    Spokojny,
    Standardowy,
    Stchorzliwy
}
