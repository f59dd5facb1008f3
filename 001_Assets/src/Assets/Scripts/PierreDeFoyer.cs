/*
 * Draws a Home button in the lower-right corner while StaticSwitches.display is on. If switchGUI
 * is off, a click plays the camera animation and after one second moves this object to a home
 * point. If switchGUI is on, the click sets StaticSwitches.alert, and OnGUI shows alert05 in a
 * centered text field. Clearing switchGUI also resets the alert.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class PierreDeFoyer : MonoBehaviour 
{
	
	public GameObject homePoint;
	public GameObject GM_HomePoint;
	public GUISkin gSkin;
	public int guiDepth;
	
	GameObject cam;

	private string alert05 = "To go home, please click first the \"offSeat\" button !";
	
	void Start()
	{
		cam = GameObject.FindWithTag ("MainCamera");
	}
	
	void Update()
	{

	}
	
	void OnGUI()
	{
		GUI.depth = guiDepth;
		GUI.skin = gSkin;
		GUI.contentColor = Color.blue;

		string goHomeButton = "Home";


		if(StaticSwitches.display){
			if(GUI.Button(new Rect(Screen.width-50,Screen.height-50,47,43),goHomeButton))
			{
				if(!StaticSwitches.switchGUI)
				{
					StartCoroutine(GoHome());
				}
				else
				{
					StaticSwitches.alert = true;
				}
			}
		}

		if(StaticSwitches.alert && StaticSwitches.switchGUI)
		{
			GUI.contentColor = Color.yellow;
			alert05 = GUI.TextField(new Rect(Screen.width/2-160,Screen.height/2-100,320,100),alert05);
		}
		else
		{
			StaticSwitches.alert = false;
		}
	}
	
	IEnumerator GoHome()
	{
		if(cam)
		{
			cam.GetComponent<Animation>().Play();
			yield return new WaitForSeconds (1);
			// Only the exact code "111111" selects GM_HomePoint; any other value, including null,
			// uses homePoint.
			if(StaticSwitches.levelCode == "111111")
			{
				transform.position = GM_HomePoint.transform.position;
			}
			else
			{
				transform.position = homePoint.transform.position;
			}
			yield return new WaitForSeconds(0.05f);
		}
		else 
		{
			print(" Player ne trouve pas la camera");
		}
		
	}
}
