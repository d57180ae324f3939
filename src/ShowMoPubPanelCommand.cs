/*
 * Puts the MoPub panel under the context view, as "MoPubPanel" (HideMoPubPanelCommand removes it).
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.command.impl;

public class ShowMoPubPanelCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject ContextView { get; set; }

    public override void Execute()
    {
        Debug.Log("ShowMoPubPanelCommand: Execute.");

        GameObject panel = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Navigation/MoPubPanel")) as GameObject;
        panel.name = "MoPubPanel";
        panel.transform.parent = ContextView.transform;
    }
}
