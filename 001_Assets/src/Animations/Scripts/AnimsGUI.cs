/*
 * Draws a menu that plays named animations on either the player object or the robot found by the
 * "myRobot" tag, chosen by StaticSwitches.LinkedToRobot. All work happens in OnGUI while
 * StaticSwitches.display is true: a small corner button sets click, which opens a vertical list of
 * animation buttons. Each animation button sets externalAnims on the current MAv_UniversalMove_01,
 * finds SimpleMove06_Anims on the chosen target, calls the matching method and closes the list.
 * moveCtrlScript is shared state: it comes from this object in Start and in player mode, and from
 * the robot after the corner button is pressed in robot mode.
 */
using UnityEngine;

/// <summary>
/// OnGUI is also called in the editor outside play mode, so the menu can draw there when
/// StaticSwitches.display is true.
/// </summary>
[ExecuteInEditMode()]
public class AnimsGUI : MonoBehaviour
{
	public GUISkin gSkin;
	public int guiDepth;
	public Color colour;
	/// <summary>
	/// Label of the corner button, rebuilt every GUI pass from the current player or robot mode.
	/// </summary>
	private string buttonname_01;
	/// <summary>
	/// True while the animation list is open; the corner button sets it and any list button clears
	/// it.
	/// </summary>
	private bool click;
	private MAv_UniversalMove_01 moveCtrlScript; 				//universalMove script utilisé pour controler il joueur
	/// <summary>
	/// Looked up again on every animation click, so it only holds the target found by the last
	/// click.
	/// </summary>
	private SimpleMove06_Anims script_00;
	void Start ()
	{
		moveCtrlScript = gameObject.GetComponent<MAv_UniversalMove_01> ();
	}
	
	
	void OnGUI ()
	{
		// A lower GUI.depth draws above other OnGUI scripts, so guiDepth sets how this menu stacks
		// against them.
		GUI.depth = guiDepth;
		GUI.skin = gSkin;
		// Blue is the content colour for every button; colour is applied only to the list heading
		// and then reset.
		GUI.contentColor = Color.blue;
		if (StaticSwitches.display) {
			if (Application.isWebPlayer) {
				if (GUI.Button (new Rect (10, 10, 100, 20), "Full Screen")) {
					Screen.fullScreen = !Screen.fullScreen;
				}
			}
			if (!StaticSwitches.LinkedToRobot) {
				// Fetched again on each pass while not linked, so after the robot branch has
				// replaced moveCtrlScript, unlinking hands control back to this object's
				// component.
				moveCtrlScript = gameObject.GetComponent<MAv_UniversalMove_01> ();
				buttonname_01 = "Player\nAnims";
			} else {
				buttonname_01 = "Robot\nAnims";				
			}
			// Anchored to the bottom-right corner: on a 1920x1080 screen the 43x43 button sits at
			// x 1570, y 1030.
			if (GUI.Button (new Rect (Screen.width - 350, Screen.height - 50, 43, 43), buttonname_01)) {
				if (!StaticSwitches.LinkedToRobot) {
					// In player mode the press also clears externalAnims before the list opens; in
					// robot mode it only switches the controlled component to the robot's.
					moveCtrlScript.externalAnims = false;
				} else {
					GameObject robot;
					robot = GameObject.FindGameObjectWithTag ("myRobot");
					moveCtrlScript = robot.GetComponent <MAv_UniversalMove_01>();
				}
				// Pressing the corner button again keeps the list open; only a list button closes
				// it.
				click = true;
			}
			if (click) {
				// The list is 110 wide and 450 tall, placed 135 pixels from the right edge, so at
				// 1920 width it starts at x 1785.
				GUILayout.BeginArea (new Rect (Screen.width - 135, 10, 110, 450));
				GUILayout.BeginVertical ();
				GUI.contentColor = colour;
				GUILayout.Label ("Player Animations");
				GUI.contentColor = Color.blue;
				if (GUILayout.Button ("Cercle")) {
					// Every animation button below follows this pattern: set externalAnims, call
					// the method on the player's SimpleMove06_Anims or the robot's, then close the
					// list.
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						// GetComponentInChildren searches this object and its children, while the
						// robot branch looks only on the robot object itself.
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						// The Unity object test skips the call when no SimpleMove06_Anims is found
						// or it has been destroyed.
						if (script_00) {
							script_00.Cercle ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						// No robot with the tag means the click does nothing beyond setting
						// externalAnims and closing the list.
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Cercle ();
							}
						}
					}
					// The rest of the list still draws in this pass because the if (click) block
					// has already been entered; it disappears on the next pass.
					click = false;
				}
				if (GUILayout.Button ("Connect")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Connect ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Connect ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Dance 1")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Dance1 ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Dance1 ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Dance 2")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Dance2 ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Dance2 ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Dance 3")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Dance3 ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Dance3 ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Double Flip")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.DoubleFlip ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.DoubleFlip ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Lotus")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Lotus ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Lotus ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Jump")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Jump ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Jump ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Sleep")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Sleep ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Sleep ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Transat")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Transat ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Transat ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Turn")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Turn ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Turn ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Wave")) {
					moveCtrlScript.externalAnims = true;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Wave ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Wave ();
							}
						}
					}
					click = false;
				}
				if (GUILayout.Button ("Close")) {
					// Close is the one list button that sets externalAnims back to false, and it
					// plays Idle instead of a named animation.
					moveCtrlScript.externalAnims = false;
					if (!StaticSwitches.LinkedToRobot) {
						script_00 = this.gameObject.GetComponentInChildren<SimpleMove06_Anims> ();
						if (script_00) {
							script_00.Idle ();
						}
					} else {
						GameObject robot;
						robot = GameObject.FindGameObjectWithTag ("myRobot");
						if (robot != null) {
							script_00 = robot.GetComponent<SimpleMove06_Anims> ();
							if (script_00) {
								script_00.Idle ();
							}
						}
					}
					click = false;
				}

				// These End calls must pair with the Begin calls inside the same if (click) block,
				// or Unity reports a GUI layout mismatch.
				GUILayout.EndVertical ();
				GUILayout.EndArea ();
			}
		}
	}

}
