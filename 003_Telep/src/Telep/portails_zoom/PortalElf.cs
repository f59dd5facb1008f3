/*
 * A mouse click on this object opens one fixed page, using window.open in the web player, else
 * OpenURL.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalElf : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/12g_elfe.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/12g_elfe.php");
		}
	}
}
