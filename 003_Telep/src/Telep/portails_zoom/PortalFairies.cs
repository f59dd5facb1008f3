/*
 * Clicking this object opens a fixed page, via JavaScript window.open in the web player, otherwise
 * via OpenURL.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalFairies : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/07g_fees.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/07g_fees.php");
		}
	}
}
