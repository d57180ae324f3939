/*
 * Destroys the MoPubPanel child of the context view. FindChild matches by name among direct
 * children, so a panel nested deeper is not found.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.command.impl;

public class HideMoPubPanelCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject ContextView { get; set; }
    
    public HideMoPubPanelCommand()
    {
    }
    
    public override void Execute()
    {
        Debug.Log("HideMoPubPanelCommand: Execute.");
        
        Object.Destroy(ContextView.transform.FindChild("MoPubPanel").gameObject);
    }
}
