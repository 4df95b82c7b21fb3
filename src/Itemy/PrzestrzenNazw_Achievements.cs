// Przestrzen nazw, ktora Zycie i Zloto importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace Achievements { }
