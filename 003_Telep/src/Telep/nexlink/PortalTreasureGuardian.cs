using System;
using UnityEngine;

[Serializable]
public class PortalTreasureGuardian : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/04t_gardientresor.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/04t_gardientresor.php");
		}
	}
}
