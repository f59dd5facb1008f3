using System;
using UnityEngine;

[Serializable]
public class PortalChild : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/10g_enfant.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/10g_enfant.php");
		}
	}
}
