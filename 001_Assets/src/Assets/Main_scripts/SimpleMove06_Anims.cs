/*
 * Plays a named avatar animation and reports it to other components on the same GameObject. Every
 * public method follows one pattern: cross-fade the local Animation component to a clip over 0.2
 * seconds, then call StartSendingAnim and then PlayAnimation with the same clip name through
 * SendMessage. Any scripts on this object that implement those two methods receive them in that
 * order. To add a move, add a clip with the matching lower-case name to the Animation component
 * and copy the pattern.
 */
using UnityEngine;

public class SimpleMove06_Anims : MonoBehaviour {

	/// <summary>
	/// SendMessage uses Unity's default RequireReceiver option. If no component on this GameObject
	/// has StartSendingAnim or PlayAnimation, Unity logs an error for each call. The string passed
	/// to PlayAnimation must stay identical to the clip name that is cross-faded.
	/// </summary>
	public void Cercle (){GetComponent<Animation>().CrossFade("cercle", 0.2f);
						SendMessage("StartSendingAnim");
						SendMessage ("PlayAnimation","cercle");}
	
	public void Connect (){GetComponent<Animation>().CrossFade("connect", 0.2f);
      				       SendMessage("StartSendingAnim");
						   SendMessage ("PlayAnimation","connect");}
	
	public void Dance1 (){GetComponent<Animation>().CrossFade("dance1", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","dance1");}
	
	public void Dance2 (){GetComponent<Animation>().CrossFade("dance2", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","dance2");}
	
	public void Dance3 (){GetComponent<Animation>().CrossFade("dance3", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","dance3");}
	
	public void DoubleFlip (){GetComponent<Animation>().CrossFade("doubleflip", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","doubleflip");}
	
	public void Fly (){GetComponent<Animation>().CrossFade("fly", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","fly");}
	
	public void FlyIdle (){GetComponent<Animation>().CrossFade("flyidle", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","flyidle");}
	
	/// <summary>
	/// CrossFade uses its default mode, which fades out clips on the same layer while this one
	/// fades in, so no method stops the previous clip explicitly.
	/// </summary>
	public void Idle (){GetComponent<Animation>().CrossFade("idle", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","idle");}
	
	public void Jump (){GetComponent<Animation>().CrossFade("jump", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","jump");}
	
	public void Lotus (){GetComponent<Animation>().CrossFade("lotus", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","lotus");}

	public void Run (){GetComponent<Animation>().CrossFade("run", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","run");}
	
	/// <summary>
	/// Sit differs from the others only by printing a console message before the same cross-fade
	/// and the same two messages.
	/// </summary>
	public void Sit (){print("Suis dans  function Sit !!!");
		GetComponent<Animation>().CrossFade("sit", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","sit");}

	public void Sleep (){GetComponent<Animation>().CrossFade("sleep", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","sleep");}
	
	public void Swim (){GetComponent<Animation>().CrossFade("swim", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","swim");}
	
	public void SwimIdle (){GetComponent<Animation>().CrossFade("swimidle", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","swimidle");}
	
	public void Transat (){GetComponent<Animation>().CrossFade("transat", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","transat");}
	
	public void Turn (){GetComponent<Animation>().CrossFade("turn", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","turn");}
	
	public void Walk (){GetComponent<Animation>().CrossFade("walk", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","walk");}
	
	public void Wave (){GetComponent<Animation>().CrossFade("wave", 0.2f);
      				      SendMessage("StartSendingAnim");
						  SendMessage ("PlayAnimation","wave");}
}
