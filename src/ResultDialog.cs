/*
 * Shows the final score and reports whether the player chose replay or home. Show hides mToHide,
 * stores the callback and fills the rich-text label. Hide restores mToHide and hides the dialog.
 * The Exit and Replay buttons play the click sound and pass the matching eResultInput to the
 * stored callback.
 */
using UnityEngine;
using UnityEngine.UI;

public enum eResultInput
{
    REPLAY,
    HOME
}

public class ResultDialog : MonoBehaviour
{
    public  Text   mLabel;

    static ResultDialog mInstance;

    System.Action<eResultInput> mOnResult;

    public GameObject mToHide;

    public ResultDialog() { mInstance = this; }

    public static void Show(int pScore, System.Action<eResultInput> pOnResult)
    {
        mInstance._Show(pScore, pOnResult);
    }

    public static void Hide()
    {
        mInstance._Hide();
    }

    private void _Hide()
    {
        mToHide.SetActive(true);
        gameObject.SetActive(false);
    }

    private void _Show(int pScore, System.Action<eResultInput> pOnResult)
    {
        mToHide.SetActive(false);
        mOnResult = pOnResult;
        gameObject.SetActive(true);
        mLabel.text = "YOU GOT <size=50><color=#ffa500ff>" + pScore + "</color></size> CORRECT!";
    }

    public void Exit()
    {
        UIButton.PlayClickSound();

        mOnResult(eResultInput.HOME);
    }

    public void Replay()
    {
        UIButton.PlayClickSound();
        mOnResult(eResultInput.REPLAY);
    }
}
