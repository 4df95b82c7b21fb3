/*
 * Nine scene kinds, implicitly numbered 0 (Poziom) through 8 (EkranStartowy).
 */
using UnityEngine;

public enum ERodzajSceny {
    Poziom,
    Intro,
    Menu,
    NowaGra,
    Credits,
    LevelLoader,
    Outro,
    Achievements,
    EkranStartowy
}
