using System;
using UnityEngine;

[Serializable]
public class PortalOverseer : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/13t_surveilleur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/13t_surveilleur.php");
		}
	}
}
