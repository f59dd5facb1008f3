/*
 * Plays the main camera's animation and, one second later, moves the Player-tagged object to
 * destination; EnterWithMouse chooses whether a Player entering this trigger or a click on this
 * object starts it.
 */
using UnityEngine;
using System.Collections;

public class OnMouseTeleport : MonoBehaviour {

	public Transform destination;
	public bool EnterWithMouse;

	GameObject cam;
	GameObject flyship;
	GameObject player;

	
	void Awake ()
	{
	}

	// Use this for initialization
	void Start () {
		// Tags are resolved once in Start; a missing tag leaves the field null, hence the camera
		// checks.
		cam = GameObject.FindWithTag("MainCamera");
		flyship = GameObject.FindWithTag ("Vessel");
		player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	


	}


	IEnumerator OnTriggerEnter(Collider other) 
	{
		if (EnterWithMouse == false) 
		{
			 if (other.CompareTag ("Player") && cam) 
			{
				cam.GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1);
				other.transform.position = destination.transform.position;
				yield return new WaitForSeconds(0.05f);
			}
			
			// Passengers only replay the camera animation and are not moved.
			if (other.CompareTag ("passenger") && cam) 
			{
				cam.GetComponent<Animation>().Play();
			}
		}
	}


	IEnumerator OnMouseDown()
	{
		if (EnterWithMouse) 
		{
			Debug.Log ("c'est avec le click de la souris que je m'active! ");
			
			if(cam)
			{
				cam.GetComponent<Animation>().Play();
				yield return new WaitForSeconds (1);
				player.transform.position = destination.transform.position;
				yield return new WaitForSeconds(0.05f);
			}
			
			// Replays the animation once per passenger found.
			GameObject [] pas = GameObject.FindGameObjectsWithTag("passenger");
			foreach(GameObject pa in pas)
			{
				if(cam){
					cam.GetComponent<Animation>().Play();
				}
			}
		}
	}
}
