/*
 * Removes the utils panel ShowUtilsPanelCommand put under the context view.
 */
using UnityEngine;

using strange.extensions.context.api;
using strange.extensions.command.impl;

public class HideUtilsPanelCommand : Command
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject ContextView { get; set; }

    public override void Execute()
    {
        Object.Destroy(ContextView.transform.FindChild("UtilsPanel").gameObject);
    }
}
