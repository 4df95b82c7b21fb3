/*
 * Five members valued 0 to 4, with Czarls as the default.
 */
using UnityEngine;

public enum EPlayerType {
    Czarls, Ogniomistrz, Szkieletor, Gandalf, Golem
}
