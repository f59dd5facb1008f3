using System;
using UnityEngine;

[Serializable]
public class PortalMotherGoddess : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/05g_deessemere.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/05g_deessemere.php");
		}
	}
}
