/*
 * Skeleton for a networked component. Awake subscribes to extension responses and gets or creates
 * a SmartFox client. OnExtensionResponse then receives server replies, and OnDestroy removes the
 * subscription.
 */
using System;
using UnityEngine;

/// <summary>
/// sert à formater n'importe quel script que je pourrai ensuite customiser sur base de celui-ci.
/// </summary>

public class DB_Template : MonoBehaviour
{
    SmartFoxClientAPI.SmartFoxClient smartFox;
    public bool debug = true;
    private string extensionName = "name of the corresponding extension on the SFS side";
    string loginErrorMessage = string.Empty;
	 
    private void SubscribeEvents()
    {
        SmartFoxClientAPI.SFSEvent.onExtensionResponse += OnExtensionResponse;   
    }

    private void UnSubscribeEvents()
    {
        SmartFoxClientAPI.SFSEvent.onExtensionResponse -= OnExtensionResponse;
    }

    void Awake()
    {
        SubscribeEvents();
        // The shared connection is reused when initialized. A failing constructor leaves smartFox
        // null and stores the exception text.
        if (SmartFox.IsInitialized())
        {
            smartFox = SmartFox.Connection;
        }
        else
            try
            {
                smartFox = new SmartFoxClientAPI.SmartFoxClient(debug);
            }
            catch (Exception e)
            {
                loginErrorMessage = e.ToString();
            }
    }

    void Start()
    {
    }

    void Update()
    {
    }
   
    void OnExtensionResponse(object data, string type)
    {
    }

    void OnDestroy()
    {
        // Removing the handler keeps the static event from calling into a destroyed component.
        UnSubscribeEvents();
    }
}
