/*
 * Each frame, while F1 to F4 is held and the player is not linked to a robot, cross-fades joueur's
 * animation to the matching Vitesse clip over one second and sets the shared walking flag, true
 * only for F1.
 */
using UnityEngine;

public partial class Vitesse : MonoBehaviour {

	public GameObject joueur;
	
	SimpleMove06_Anims script_01;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The four checks are independent, so with several keys held the last matching key decides
		// the walking flag.
		if (Input.GetKey(KeyCode.F1)&& !StaticSwitches.LinkedToRobot) {
			joueur.GetComponent<Animation>().CrossFade("Vitesse1", 1.0f);
			StaticSwitches.walking = true;
		}
		if (Input.GetKey(KeyCode.F2)&& !StaticSwitches.LinkedToRobot) {
			joueur.GetComponent<Animation>().CrossFade("Vitesse2", 1.0f);
			StaticSwitches.walking = false;
		}
        if (Input.GetKey(KeyCode.F3) && !StaticSwitches.LinkedToRobot)
        {
			joueur.GetComponent<Animation>().CrossFade("Vitesse3", 1.0f);
			StaticSwitches.walking = false;
		}
        if (Input.GetKey(KeyCode.F4) && !StaticSwitches.LinkedToRobot)
        {
			joueur.GetComponent<Animation>().CrossFade("Vitesse4", 1.0f);
			StaticSwitches.walking = false;
		}
	}
}
