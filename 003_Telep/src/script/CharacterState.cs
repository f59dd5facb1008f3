/*
 * Names a character's movement states, each pinned to a fixed integer.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum CharacterState
{
    /// <summary>
    /// Explicit values keep saved integers meaning the same state if members are reordered.
    /// </summary>
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
