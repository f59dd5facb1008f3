/*
 * Lists three movement states, idle, walking and running, numbered from zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum HeronStatus
{
    Idle = 0,
    Walking = 1,
    Running = 2,
}
