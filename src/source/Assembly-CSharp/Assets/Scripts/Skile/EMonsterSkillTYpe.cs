/*
 * Four members valued 0 to 3, with Podstawowy as the default.
 */
using UnityEngine;

public enum EMonsterSkillTYpe {
    Podstawowy,
    Alternatywny,
    BrakAtaku,
    SkilSpecjalny,
    
}
