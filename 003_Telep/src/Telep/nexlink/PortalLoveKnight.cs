using System;
using UnityEngine;

[Serializable]
public class PortalLoveKnight : MonoBehaviour
{
	public virtual  void OnMouseDown()
	{
		if (Application.isWebPlayer)
		{
			string text = "window.open('http://www.portals.example/portails/10zh_chevaliemor.php')";
			Application.ExternalEval(text);
		}
		else
		{
			Application.OpenURL("http://www.portals.example/portails/10zh_chevaliemor.php");
		}
	}
}
