/// <summary>
/// Three damage kinds, with values 0, 1 and 2 in this order.
/// </summary>
public enum EDamageTYpe {
    Bezposrednie,
    Czasowe,
    Bomba
}
