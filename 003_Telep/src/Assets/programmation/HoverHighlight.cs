/*
 * While the pointer is over this object it turns white, plays clickme, shows mouse and animates
 * interro. On exit it restores the colour saved in Start and hides mouse.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class HoverHighlight : MonoBehaviour
{
	public Color initialColor;
	public GameObject interro;
	
	public GameObject mouse;
	
	public AudioClip clickme;
	
	public virtual void  Start ()
	{
		// Reading material gives this renderer its own material instance, so the tint affects only
		// this object.
		initialColor = GetComponent<Renderer>().material.color;
	}
	
	public virtual void  OnMouseEnter ()
	{
		GetComponent<Renderer>().material.color = Color.white;
		
		interro.GetComponent<Animation>().Play();
		GetComponent<AudioSource>().PlayOneShot(clickme);
		mouse.SetActive(true);
	}
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator.
	/// </summary>
	public virtual IEnumerator OnMouseExit (){
		GetComponent<Renderer>().material.color = initialColor;
		mouse.SetActive(false);
		interro.GetComponent<Animation>().Stop();
		yield return new WaitForSeconds(0.01f);
		interro.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(0.01f);
		interro.GetComponent<Animation>().Stop();
	}
}
