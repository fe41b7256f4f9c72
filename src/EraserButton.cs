/*
 * Selects the eraser on press; the brush is cached in Start, and assigning it through currentBrush
 * applies the current size and opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class EraserButton : UISelectButton
{
    private Brush mEraser;

    protected override void Start()
    {
        base.Start();
        mEraser = Editor.active.brushControl.eraser;
    }

    protected override void OnPressed() 
    { 
        base.OnPressed();
        Editor.active.brushControl.currentBrush = mEraser;
    }
}
