using System;
using UnityEngine;

[Serializable]
public class PortalAtlantisRace : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/02t_raisatlante.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/02t_raisatlante.php");
		}
	}
}
