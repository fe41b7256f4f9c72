/*
 * Switches back to the paint brush on press; the brush is cached in Start, and its size and
 * opacity are refreshed through currentBrush.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaintModeButton : UISelectButton
{
    private Brush mPaintBrush;

    protected override void Start()
    {
        base.Start();
        mPaintBrush = Editor.active.brushControl.defaultBrush;
    }

    protected override void OnPressed()
    {
        base.OnPressed();
        Editor.active.brushControl.currentBrush = mPaintBrush;
    }
}
