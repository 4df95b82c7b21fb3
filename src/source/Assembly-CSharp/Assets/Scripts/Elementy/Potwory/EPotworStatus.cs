/// <summary>
/// Three members: Stanie is 0 and the default, Chodzenie is 1, Atak is 2.
/// </summary>
public enum EPotworStatus {
    Stanie,
    Chodzenie,
    Atak
}
