/*
 * Puts the utils panel under the context view, as "UtilsPanel" (HideUtilsPanelCommand removes it).
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.command.impl;

public class ShowUtilsPanelCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject ContextView { get; set; }

    public override void Execute()
    {
        GameObject panel = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Navigation/UtilsPanel")) as GameObject;
        panel.name = "UtilsPanel";
        panel.transform.parent = ContextView.transform;
    }
}
