/*
 * Keeps one button selected at a time. Start claims each button in mButtons and selects
 * mInitSelected. The selected setter clears the old button, marks the new one and moves the shared
 * mSelector onto it, hiding mSelector when nothing is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectGroup : MonoBehaviour
{
    public UISelectButton[]  mButtons;
    public UISelectButton    mInitSelected;
    public GameObject        mSelector;

    private UISelectButton mSelected;

    public UISelectButton selected
    {
        get { return mSelected; }
        set
        {
            // Reselecting the same button returns early, leaving its state and the selector as
            // they are.
            if (mSelected == value)
                return;
            if (mSelected != null)
            {
                //Set Off
                mSelected.isSelected = false;
            }
            mSelected = value;
            if(mSelected != null)
            {
                mSelected.isSelected = true;
                if(mSelector != null)
                {
                    mSelector.transform.position = mSelected.transform.position;
                    mSelector.gameObject.SetActive(true);
                }
            }
            else if(mSelector != null)
            {
                mSelector.gameObject.SetActive(false);
            }
        }
    }

    private void Start()
    {
        foreach(var iter in mButtons)
        {
            iter.mOwner = this;
        }
        selected = mInitSelected;
    }

    public void OnSelected(UISelectButton pButton)
    {
        selected = pButton;
    }
}
