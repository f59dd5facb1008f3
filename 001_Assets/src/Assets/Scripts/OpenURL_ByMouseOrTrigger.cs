/*
 * Plays the main camera's animation, then after one second moves the player to destination if set
 * and opens URL_ToOpen if set. EnterWithMouse selects whether the player entering the trigger or a
 * click starts this. Both handlers are coroutines, so Unity runs their waits.
 */
using UnityEngine;
using System.Collections;

public class OpenURL_ByMouseOrTrigger : MonoBehaviour {

	public string URL_ToOpen = string.Empty;
	public bool EnterWithMouse;
	public Transform destination;
	
	GameObject cam;
	GameObject player;
	
	void Start() {
		cam = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
	}
	
	
	
	IEnumerator OnTriggerEnter(Collider other) 
	{
		if (EnterWithMouse == false) 
		{
			if (other.CompareTag ("Player") && cam) 
			{
				cam.GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1);
				if(destination != null){
					other.transform.position = destination.transform.position;
				}
				if(!string.IsNullOrEmpty(URL_ToOpen)){
					if(Application.isWebPlayer){
						// In a web player a new window is opened through injected JavaScript, so
						// the URL is escaped first.
						string extTab = "window.open('" + EscapeForScript(URL_ToOpen) + "')";
						Application.ExternalEval(extTab);
					}
					else{
						Application.OpenURL (URL_ToOpen);
					}
				}
				yield return new WaitForSeconds(0.05f);
			}
			
			// Objects tagged passenger only replay the camera animation, without moving or opening
			// anything.
			if (other.CompareTag ("passenger") && cam) 
			{
				cam.GetComponent<Animation>().Play();
			}
		}
	}

	IEnumerator OnMouseDown()
	{
		if (EnterWithMouse == true) 
		{
			if(cam)
			{
				cam.GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1);
				if(destination != null){
					player.transform.position = destination.transform.position;
				}
				if(!string.IsNullOrEmpty(URL_ToOpen)){
					if(Application.isWebPlayer){
						string extTab = "window.open('" + EscapeForScript(URL_ToOpen) + "')";
						Application.ExternalEval(extTab);
					}
					else{
						Application.OpenURL (URL_ToOpen);
					}
				}
				yield return new WaitForSeconds(0.05f);
			}

			// Plays the camera animation once for each passenger object in the scene.
			GameObject [] pas = GameObject.FindGameObjectsWithTag("passenger");
			foreach(GameObject pa in pas)
			{
				if(cam){
					cam.GetComponent<Animation>().Play();
				}
			}
		}
	}

	/// <summary>
	/// Doubles backslashes first so the ones added next are not escaped again; it's becomes it\'s,
	/// and line breaks become \r and \n.
	/// </summary>
	static string EscapeForScript(string value)
	{
		return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
	}
}
