/*
 * Opens the door object when any collider enters this trigger and closes it on exit, with sound.
 */
using System;
using UnityEngine;

[Serializable]
public class Ouverture_Porte01 : MonoBehaviour
{
	public GameObject porte;

	public virtual void  OnTriggerEnter ( Collider other   )
	{
		porte.GetComponent<Animation>().Play("ouverture01");
		porte.GetComponent<AudioSource>().Play();
	}
	
	public virtual void  OnTriggerExit ( Collider other )
	{
		// By default, Animation.Play stops an unfinished opening clip on the same layer and starts
		// closing from the first frame.
		porte.GetComponent<Animation>().Play("fermeture01");
		porte.GetComponent<AudioSource>().Play();
	}
}
