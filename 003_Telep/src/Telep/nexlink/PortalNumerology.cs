using System;
using UnityEngine;

[Serializable]
public class PortalNumerology : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/02a_numer.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/02a_numer.php");
		}
	}
}
