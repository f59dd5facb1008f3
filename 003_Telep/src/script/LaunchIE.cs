/*
 * Clicking this object's collider opens a fixed local path via Application.OpenURL.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LaunchIE : MonoBehaviour
{

    public virtual void OnMouseDown() {
        Application.OpenURL("file://C:\\CENTRALECONTROLE/IE");
    }
}
