/*
 * On click, this opens a fixed page: web player builds use window.open through ExternalEval, and
 * other builds call OpenURL.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalAtlantisRace : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/02t_raisatlante.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/02t_raisatlante.php");
		}
	}
}
