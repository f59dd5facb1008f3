/*
 * Clicking this object's collider opens a fixed page, via JavaScript window.open in the web player
 * and via OpenURL elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalAnimator : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/03t_animateur.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/03t_animateur.php");
		}
	}
}
