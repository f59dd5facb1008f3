using System;
using UnityEngine;

[Serializable]
public class PortalSynthetic : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/10t_synthetique.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/10t_synthetique.php");
		}
	}
}
