using System;
using UnityEngine;

[Serializable]
public class PortalHierarchy : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/01a_hhierarch.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/01a_hhierarch.php");
		}
	}
}
