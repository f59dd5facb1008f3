/*
 * Plays porte's "ouverture" clip and its sound when a collider enters this trigger, and
 * "fermeture" when one leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class Ouverture_Porte : MonoBehaviour
{	
	public GameObject porte;
	
	public virtual void  OnTriggerEnter ( Collider other   )
	{
		porte.GetComponent<Animation>().Play("ouverture");
		porte.GetComponent<AudioSource>().Play();
	}
	
	public virtual void  OnTriggerExit ( Collider other )
	{
		porte.GetComponent<Animation>().Play("fermeture");
		porte.GetComponent<AudioSource>().Play();
	}
}
