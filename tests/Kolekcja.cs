using Xunit;

namespace Testy
{
    /// <summary>Silnik jest jeden na proces: testy gry ida po kolei.</summary>
    [CollectionDefinition("Gra", DisableParallelization = true)]
    public class KolekcjaGry { }
}
