/*
 * While StaticSwitches.display is true, draws two bottom-right buttons that toggle
 * StaticSwitches.chatOnOff and webOnOff. Each readyToFire flag mirrors its switch, so a label
 * reads Off while its switch is on.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class GUI_Buttons : MonoBehaviour
{
	
	public GUISkin skin;
	public int guiDepth;
	public bool readyToFire_00, readyToFire_01;

	void Start ()
	{
		// Both flags start false, so the first click on each button turns its switch on.
		readyToFire_00 = false;
		readyToFire_01 = false;
	}
	
	
	void OnGUI ()
	{
		if (StaticSwitches.display) {
			GUI.depth = guiDepth;
			GUI.skin = skin;

			string label_00 = "Chat\n";
			if (readyToFire_00) {
				label_00 += "Off";
			} else {
				label_00 += "On";
			}
			string label_01 = "Web\n";
			if (readyToFire_01) {
				label_01 += "Off";
			} else {
				label_01 += "On";
			}

			if (GUI.Button (new Rect (Screen.width - 450, Screen.height - 50, 43, 43), label_00)) {
				if (readyToFire_00) {
					StaticSwitches.chatOnOff = false;
					readyToFire_00 = false;
				} else {
					StaticSwitches.chatOnOff = true;
					readyToFire_00 = true;
				}
			}
			if (GUI.Button (new Rect (Screen.width - 400, Screen.height - 50, 43, 43), label_01)) {
				if (readyToFire_01) {
					StaticSwitches.webOnOff = false;
					readyToFire_01 = false;
				} else {
					StaticSwitches.webOnOff = true;
					readyToFire_01 = true;
				}
			}
		}
		
	}
	
}
