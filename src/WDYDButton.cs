/*
 * On press, after the click sound, optionally destroys mToDestroy, instantiates mToInstantiate,
 * sets the WDYDScene background sprite and destroys itself, skipping each step when its field is
 * null or false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WDYDButton : UIButton
{
    public Sprite   mBG;
    public GameObject mToInstantiate;
    public GameObject mToDestroy;

    public bool mDestroyMe;

    protected override void OnPressed()
    {
        base.OnPressed();

        if(mToDestroy != null)
        {
            Destroy(mToDestroy);
        }

        if(mToInstantiate != null)
        {
            Instantiate(mToInstantiate);
        }  

        if(mBG != null)
        {
            WDYDScene.bgImg.sprite = mBG;
        }

        if(mDestroyMe)
        {
            Destroy(gameObject);
        }
    }
}
