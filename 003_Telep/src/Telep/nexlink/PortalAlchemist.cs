using System;
using UnityEngine;

[Serializable]
public class PortalAlchemist : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/07t_alchimiste.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/07t_alchimiste.php");
		}
	}
}
