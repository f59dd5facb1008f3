/*
 * Plays the door object's ouverture02 clip and sound when any collider enters this trigger, and
 * fermeture02 on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class Ouverture_Porte02 : MonoBehaviour
{	
	/// <summary>
	/// The door object needs Animation and AudioSource components, or GetComponent returns null and
	/// both handlers throw.
	/// </summary>
	public GameObject porte;

	public virtual void  OnTriggerEnter ( Collider other   )
	{
		porte.GetComponent<Animation>().Play("ouverture02");
		porte.GetComponent<AudioSource>().Play();
	}
	
	public virtual void  OnTriggerExit ( Collider other )
	{
		porte.GetComponent<Animation>().Play("fermeture02");
		porte.GetComponent<AudioSource>().Play();
	}
}
