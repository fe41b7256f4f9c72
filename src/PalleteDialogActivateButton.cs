/*
 * Opens the colour picker with the brush colour; confirming sets that colour on the brush and on
 * the group's selected BrushColorButton.
 */
using UnityEngine;
using UnityEngine.UI;


public class PalleteDialogActivateButton : UIButton
{
    public UISelectGroup mPalleteGroup;
    protected override void OnPressed()
    {
        base.OnPressed();

        PalleteDialog.Show(Editor.active.brushControl.color, (_color) => {
            Editor.active.brushControl.color = _color;
            ((BrushColorButton)mPalleteGroup.selected).ChangeColor(_color);
        });
    }
}
