using System;
using UnityEngine;

[Serializable]
public class PortalSpark : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/11g_etincelle.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/11g_etincelle.php");
		}
	}
}
