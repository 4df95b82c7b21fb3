// Przestrzen nazw, ktora LevelNewGUIControler importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace UI { }
