/*
 * Raises static door flags when a collider enters or leaves this trigger, but only while the
 * matching GUITextEnter604 or GUITextExit availability flag is set. On exit it also hands GUITex2
 * to GUITextExit as the texture to show. When DesactiverApresUnPassage is set and both text
 * scripts report ready, Update turns off this script and both text components.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TriggerText604 : MonoBehaviour
{

    [System.NonSerialized]
    public static bool EnterDoor;
    [System.NonSerialized]
    public static bool ExitDoor;
    public bool DesactiverApresUnPassage;
    public GUITexture GUITex1;
    public GUITexture GUITex2;
    public virtual void OnTriggerEnter(Collider other) {
        if (GUITextEnter604.Dispo == true)
        {
            EnterDoor = true;
        }
    }

    public virtual void OnTriggerExit(Collider other) {
        if (GUITextExit.Dispo == true)
        {
            TriggerText.ExitDoor = true;
            GUITextExit.ExitTexture = GUITex2;
        }
    }

    public virtual void Update() {
        // GUITex2 must carry a GUITextExit component, because it is fetched and read every frame.
        if (DesactiverApresUnPassage == true && GUITextEnter604.OKPourDesactiv == true && ((GUITextExit)GUITex2.GetComponent(typeof(GUITextExit))).OKPourDesactiv2 == true)
        {
            TriggerText604 component = (TriggerText604)this.GetComponent(typeof(TriggerText604));
            component.enabled = false;
            GUITextEnter604 enterText = (GUITextEnter604)GUITex1.GetComponent(typeof(GUITextEnter604));
            enterText.enabled = false;
            GUITextExit exitText = (GUITextExit)GUITex2.GetComponent(typeof(GUITextExit));
            exitText.enabled = false;
        }
    }

}
