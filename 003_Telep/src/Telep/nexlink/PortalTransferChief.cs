/*
 * Clicking this object's collider opens a fixed page, via JavaScript window.open in the web player
 * and via OpenURL in other builds.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalTransferChief : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/07a_cheftransfert.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/07a_cheftransfert.php");
		}
	}
}
