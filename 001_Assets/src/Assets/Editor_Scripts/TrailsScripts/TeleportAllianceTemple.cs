using UnityEngine;
using System.Collections;
using SmartFoxClientAPI;

public class TeleportAllianceTemple : MonoBehaviour {

	private GameObject cam;
	private GameObject flyship;
	private GameObject player;
	
	
	public Transform destination;
	
	NetworkTransformSender scriptNTS;
	NetworkTransformReceiver scriptNTR;
	
	SmartFoxClient smartFox;
	string extensionName1 ="SA";
	public bool debug = true;
	
	string loginErrorMessage = string.Empty;
	
	void Awake()
	{
		if (SmartFox.IsInitialized())
		{
			// If the client is already initialized (it did not get destroyed between level loading)
			// we use it directly (no need to do anything to it...)
			smartFox = SmartFox.Connection;
		}
	}
	  // Use this for initialization
  void Start () {
		cam   = GameObject.FindWithTag("MainCamera");
		flyship = GameObject.FindWithTag("Vessel");
		player = GameObject.FindWithTag("Player");	 
  }
  // Update is called once per frame
  void Update () {
   }
   
   
   
   IEnumerator OnTriggerEnter(Collider other) {
	  if (other.CompareTag("Player")){
		if (cam) {
			cam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1.0F);
			if (destination != null) {
				other.transform.position = destination.transform.position;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
	  if (other.CompareTag("passenger")){

			if (cam) {
				cam.GetComponent<Animation>().Play();
			}
	  }
   }
}
