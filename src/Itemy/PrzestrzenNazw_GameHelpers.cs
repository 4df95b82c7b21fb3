// Przestrzen nazw, ktora skrypty z Itemy/ importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace GameHelpers { }
