using System;
using UnityEngine;

[Serializable]
public class Vitesse : MonoBehaviour
{
	
	public GameObject joueur;
	
	public virtual void  Update ()
	{
		if(Input.GetKey("f1"))
			joueur.GetComponent<Animation>().CrossFade("Vitesse1", 2);
		
		if(Input.GetKey("f2"))
			joueur.GetComponent<Animation>().CrossFade("Vitesse2", 2);
		
		if(Input.GetKey("f3"))
			joueur.GetComponent<Animation>().CrossFade("Vitesse3", 2);

		if(Input.GetKey("f4"))
			joueur.GetComponent<Animation>().CrossFade("Vitesse4", 2);
	}
}
