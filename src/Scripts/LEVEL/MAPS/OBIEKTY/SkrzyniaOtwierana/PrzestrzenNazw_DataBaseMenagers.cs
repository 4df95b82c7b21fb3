// Przestrzen nazw, ktora skrzynie i piedestal importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace DataBaseMenagers { }
