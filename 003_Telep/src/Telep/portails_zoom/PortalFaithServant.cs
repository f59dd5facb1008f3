using System;
using UnityEngine;

[Serializable]
public class PortalFaithServant : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/02g_servantfoi.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/02g_servantfoi.php");
		}
	}
}
