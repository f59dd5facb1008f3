/*
 * Plays the attached AudioSource each time a collider tagged groundPlane enters this trigger.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class InstantSoundTrigger : MonoBehaviour

{

	void Start()
	{

	}

	
	void Update()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("groundPlane"))
				{
					Debug.Log ("I play Foot-Sound");
						GetComponent<AudioSource>().Play();
				}
	
	}
	
	
}
