/*
 * Holding F11 plays the main camera's animation, then one second later moves joueur to
 * destination.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TeleportNavette : MonoBehaviour
{
	public Transform joueur;

	public Transform destination;

	public bool busy;

	private GameObject cam;

	public virtual void Start()
	{
		cam = GameObject.FindWithTag("MainCamera");
	}

	public virtual void Update()
	{
		if (Input.GetKey("f11") && !busy)
		{
			busy = true;
			StartCoroutine_Auto(SOS());
		}
	}

	public virtual IEnumerator SOS()
	{
		cam.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(1);
		joueur.transform.position = destination.position;
		// busy stays set for five seconds in all, so a held key teleports again every five
		// seconds.
		yield return new WaitForSeconds(4);
		busy = false;
	}
}
