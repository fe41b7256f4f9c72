/*
 * A two-state button that swaps its normal and pressed sprites between the on and off sets and
 * reports each change through mOnToggle. Start takes the Image from the button's target graphic
 * and flips isToggle on every click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleButton : MonoBehaviour
{
    public Button    mButton;
    public Sprite    mOffNormal;
    public Sprite    mOffPressed;
    public Sprite    mOnNormal;
    public Sprite    mOnPressed;

	public System.Action<bool> mOnToggle;

    Image mImage;

    bool mIsToggle = false;

    public bool isToggle
    {
        get
        {
            return mIsToggle;
        }
        set
        {
            mIsToggle = value;

            SpriteState ss = mButton.spriteState;

            if(value)
            {
                mImage.sprite = mOnNormal;
                ss.pressedSprite = mOnPressed;
            }
            else 
            {
                mImage.sprite = mOffNormal;
                ss.pressedSprite = mOffPressed;
            }
            // SpriteState is a struct, so the edited copy must be written back.
            mButton.spriteState = ss;
            mOnToggle(value);
        }
    }

    private void Start()
    {
        mImage = ((Image)mButton.targetGraphic);
        
        mButton.onClick.AddListener(() => {
            isToggle = !isToggle;
        });
    }
}
