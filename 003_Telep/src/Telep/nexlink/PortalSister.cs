/*
 * On click, this opens a fixed page: web player builds use window.open, and other builds call
 * OpenURL.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalSister : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/06a_soeur.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/06a_soeur.php");
		}
	}
}
