/*
 * Clicking shows the next slide object, then hides this button's own object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SlideAdvanceButton : MonoBehaviour
{

    public GameObject diapoNext;
    public virtual void OnMouseDown() {
        diapoNext.SetActive(true);
        gameObject.SetActive(false);
    }

}
