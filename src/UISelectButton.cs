using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selectable button that toggles on its own or lets its UISelectGroup hold one selection.
/// </summary>
public class UISelectButton : UIButton
{
    public GameObject mSelector;
    public bool mInitSelected;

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
    /// Private Start hides UIButton.Start and does not call it, so the click listener is not added
    /// when this method runs.
    /// </summary>
    private void Start()
    {
        isSelected = mInitSelected;
    }

    protected override void OnPressed()
    {
        base.OnPressed();
        if(mOwner == null)
        {
            // Without a group each press flips the state.
            isSelected = !isSelected;   //Toggle
        }
        else if(!isSelected)
        {
            // In a group, pressing the selected button again does nothing, so one button always
            // stays on.
            mOwner.OnSelected(this);
        }
    }
}
