/*
 * A mouse click on this object opens one fixed page, with window.open in the web player and
 * OpenURL elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class PortalMutant : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.portals.example/portails/07zh_mutant.php')");
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/07zh_mutant.php");
		}
	}
}
