using System;
using UnityEngine;

[Serializable]
public class PortalArchons : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/13a_archontes.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/13a_archontes.php");
		}
	}
}
