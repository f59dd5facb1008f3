/*
 * On click, this opens a fixed page: web player builds use window.open through ExternalEval, and
 * other builds call OpenURL.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalLawGuardian : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/01t_gardienloi.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/01t_gardienloi.php");
		}
	}
}
