/*
 * Sizes this object's widget to match another widget plus a border on each side. Nothing happens
 * until autoResize is called, either from code or from the component's context menu.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(UIWidget))]
public class UIWidgetRelativeResize : MonoBehaviour
{
    public UIWidget relativeWidget;

    private UIWidget widget;

    public UIWidgetRelativeResize()
    {
    }

    public virtual void Awake()
    {
        this.widget = GetComponent(typeof(UIWidget)) as UIWidget;
    }

    /// <summary>
    /// The context-menu shortcut resizes both axes with a 4-pixel border on each side.
    /// </summary>
    [ContextMenu("autoResize")]
    public virtual void autoResize()
    {
        this.autoResize(true, true, 4, 4);
    }

    public virtual void autoResize(bool resizeWidth, bool resizeHeight, int border_width, int border_height)
    {
        if (!(bool)this.relativeWidget)
            return;
        // The widget is fetched again here when Awake has not run, as when the menu is used in the
        // editor outside play mode.
        if (this.widget == null)
            this.widget = GetComponent(typeof(UIWidget)) as UIWidget;
        if (resizeWidth)
            this.widget.width = this.relativeWidget.width + border_width * 2;
        if (!resizeHeight)
            return;
        this.widget.height = this.relativeWidget.height + border_height * 2;
    }

    public virtual void Main()
    {
    }
}
