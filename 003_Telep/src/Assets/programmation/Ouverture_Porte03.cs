/*
 * Plays the door object's ouverture03 clip and sound when any collider enters this trigger, and
 * fermeture03 on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class Ouverture_Porte03 : MonoBehaviour
{
	public GameObject porte;

	public virtual void  OnTriggerEnter ( Collider other   )
	{
		porte.GetComponent<Animation>().Play("ouverture03");
		porte.GetComponent<AudioSource>().Play();
	}
	
	public virtual void  OnTriggerExit ( Collider other )
	{
		porte.GetComponent<Animation>().Play("fermeture03");
		// The same AudioSource replays its one assigned clip for both opening and closing.
		porte.GetComponent<AudioSource>().Play();
	}
}
