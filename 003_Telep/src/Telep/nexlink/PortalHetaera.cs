using System;
using UnityEngine;

[Serializable]
public class PortalHetaera : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/11t_hetaire.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/11t_hetaire.php");
		}
	}
}
