/*
 * When a collider tagged Player enters this trigger, this plays the main camera's animation, waits
 * one second, then moves that collider's object to destination's position.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TeleportLocal1 : MonoBehaviour
{
	public Transform destination;

	public Transform joueur;

	private GameObject cam;

	public virtual void Start()
	{
		cam = GameObject.FindWithTag("MainCamera");
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		if (other.CompareTag("Player"))
		{
			StartCoroutine_Auto(TeleportPlayer(other));
		}
	}

	public virtual IEnumerator TeleportPlayer( Collider other )
	{
		if (cam)
		{
			cam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds(1);
			other.transform.position = destination.transform.position;
			yield return new WaitForSeconds(0.05f);
		}
		else
		{
			// If Start found no MainCamera-tagged object, no teleport happens.
			print(" ne trouve pas la camera");
		}
	}
}
