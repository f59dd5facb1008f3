/*
 * Opens URL_ToOpen via Application.OpenURL when a Player-tagged collider enters this trigger or,
 * if EnterWithMouse is set, when this object is clicked instead.
 */
using UnityEngine;

public class OnMouseURL : MonoBehaviour {

	// type your URL link in options
	public string URL_ToOpen = string.Empty;
	public bool EnterWithMouse;
	
	GameObject player;
	
	void Start () {
		player = GameObject.FindWithTag("Player");
	}

	void OnTriggerEnter (Collider other) 
	{
		if (EnterWithMouse == false) 
		{
			if (other.CompareTag ("Player")) 
			{
				Application.OpenURL (URL_ToOpen);
			}
		}
	}
	
	void OnMouseDown ()
	{
		if (EnterWithMouse == true) 
		{
			Application.OpenURL (URL_ToOpen);
		}
	}
}
