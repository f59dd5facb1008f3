using System;
using UnityEngine;

[Serializable]
public class PortalHarmoniser : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/06g_harmonisatrice.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/06g_harmonisatrice.php");
		}
	}
}
