/// <summary>
/// Two members: UsePool is 0 and the default, DontUsePool is 1.
/// </summary>
public enum EPoolOptions
{
    UsePool,
    DontUsePool
}
