using System;
using UnityEngine;

[Serializable]
public class PortalTraveler : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/05zh_voyageur.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/05zh_voyageur.php");
		}
	}
}
