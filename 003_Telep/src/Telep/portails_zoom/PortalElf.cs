using System;
using UnityEngine;

[Serializable]
public class PortalElf : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/12g_elfe.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/12g_elfe.php");
		}
	}
}
