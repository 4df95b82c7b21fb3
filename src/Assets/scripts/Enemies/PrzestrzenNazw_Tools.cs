// Przestrzen nazw, ktora SpecializedStructures importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace Tools { }
