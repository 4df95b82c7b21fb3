// Przestrzen nazw, ktora ksiegi (KsiegaNowy, KsiegaArmagedon) importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace Items { }
