/*
 * A colour swatch button: Start shows mColor on its Image, ChangeColor updates both, and pressing
 * it makes mColor the paint brush colour.
 */
using UnityEngine;
using UnityEngine.UI;


public class BrushColorButton : UISelectButton
{
    public Color mColor;
    Image mImage;
    public void ChangeColor(Color pNewColor)
    {
        mColor = pNewColor;
        mImage.color = pNewColor;
    }

    protected override void Start()
    {
        base.Start();
        mImage = GetComponent<Image>();
        ChangeColor(mColor);
    }

    protected override void OnPressed()
    {
        base.OnPressed();
        Editor.active.brushControl.color = mColor;
    }
}
