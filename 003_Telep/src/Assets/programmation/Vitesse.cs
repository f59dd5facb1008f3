using System;
using UnityEngine;

// One class with 001_Assets/src/Canvas_3_gphx__UI_/Vitesse.cs, which holds its members.
[Serializable]
public partial class Vitesse : MonoBehaviour
{
}
