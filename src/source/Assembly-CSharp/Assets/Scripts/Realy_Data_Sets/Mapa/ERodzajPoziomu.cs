/*
 * Flag bits from 1 to 16, so Poziom_1 | Poziom_3 is 5; the zero default has no named member.
 */
using System;

[Flags]
public enum ERodzajPoziomu {
    Poziom_1 = 1,
    Poziom_2 = 2,
    Poziom_3 = 4,
    Poziom_4 = 8,
    Poziom_5 = 16,
}
