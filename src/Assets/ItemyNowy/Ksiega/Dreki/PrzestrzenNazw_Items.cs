// Przestrzen nazw, ktora ksiegi (Eq_KsiegaNowy, Eq_KsiegaArmagedon) importuja, a w ktorej nie ma jeszcze zadnej klasy.
namespace Items { }
