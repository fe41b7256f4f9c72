/*
 * A selectable button whose isSelected shows or hides mSelector. Without an owning group, a press
 * toggles it. With a group, pressing an unselected button asks the group to select it, and
 * pressing a selected one leaves it selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectButton : UIButton
{
    public GameObject mSelector;
    public bool mInitSelected;

    /// <summary>
    /// Set by UISelectGroup.Start rather than in the inspector.
    /// </summary>
    [HideInInspector]
    public UISelectGroup mOwner;

    private bool mIsSelected;

    public bool isSelected
    {
        get { return mIsSelected; }
        set
        {
            mIsSelected = value;
            if(mSelector != null)
            {
                mSelector.SetActive(value);
            }
        }
    }

    /// <summary>
    /// Adds the click listener through UIButton.Start, then applies mInitSelected.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        isSelected = mInitSelected;
    }

    protected override void OnPressed()
    {
        base.OnPressed();
        if(mOwner == null)
        {
            isSelected = !isSelected;   //Toggle
        }
        else if(!isSelected)
        {
            mOwner.OnSelected(this);
        }
    }
}
