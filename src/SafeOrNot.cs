/*
 * A ten-question quiz where each picture is judged safe or not. Refresh shuffles five safe and
 * five unsafe image IDs and resets the score, and NextQuestion loads the next image from Resources
 * and opens input. An answer closes input, scores it and plays the result effect. Once the effect
 * exits, the next question follows, or after the tenth the ResultDialog offers home or replay.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SafeOrNot : MonoBehaviour
{
    public Image        mScreenImg;
    public EffectFade  mResultEffect;

    public Sprite       mCorrectSprite;
    public Sprite       mNCorrectSprite;

    List<bool>        mListQA     = new List<bool>(10);
    List<string>      mListQA_ID  = new List<string>(10);
    bool              mIsCurrentAnswerSafe;
    int               mQCounter;
    int               mScore;

    bool              mIsWaitingForInput;

	private void Start()
	{
        Refresh();
        NextQuestion();
	}

    //Refresh data
	private void Refresh()
    {
        mListQA.Clear();
        mListQA_ID.Clear();

        List<bool> lListQATemp  = new List<bool>(10);
        List<string> lListQATemp_ID  = new List<string>(10);

        for(int i = 0; i < 5; i++)
        {
            lListQATemp.Add(true);
            lListQATemp_ID.Add("safe" + (i + 1));
        }
        
        for(int i = 5; i < 10; i++)
        {
            lListQATemp.Add(false);
            lListQATemp_ID.Add("nsafe" + (i - 5 + 1));
        }
        
        // Draws without replacement: each pass moves a random remaining pair to the end of the
        // quiz lists, so each answer stays paired with its image ID.
        do
        {
            int lRandIdx = Random.Range(0, lListQATemp.Count);

            mListQA_ID.Add( lListQATemp_ID[lRandIdx] );
            mListQA.Add( lListQATemp[lRandIdx] );

            lListQATemp.RemoveAt(lRandIdx);
            lListQATemp_ID.RemoveAt(lRandIdx);
        } while (lListQATemp.Count > 0);

        //Reset
        mScore      = 0;
        mQCounter   = 0;
    }

    //Show next question
    private void NextQuestion()
    {
        mIsCurrentAnswerSafe = mListQA[mQCounter];
        mScreenImg.sprite = Resources.Load<Sprite>("Images/" + mListQA_ID[mQCounter]);

        mIsWaitingForInput = true;
        // Incremented after use, so after the tenth question mQCounter is 10 and the check in
        // OnPromptUser ends the game.
        mQCounter++;
    }

    //User input
    public void OnInputAnswer(bool pIsSafe)
    {
        // Ignores presses while the result effect is still playing.
        if(!mIsWaitingForInput)
        {
            return;
        }

        UIButton.PlayClickSound();
        mIsWaitingForInput = false;

        OnPromptUser(mIsCurrentAnswerSafe == pIsSafe);
    }

	private void OnPromptUser(bool pIsCorrect)
	{
        if(pIsCorrect)
        {
            mScore ++;
        }

        mResultEffect.mImage.sprite = pIsCorrect ? mCorrectSprite : mNCorrectSprite;
        mResultEffect.Entrance(() => { 
            // Exit waits a delay of 2 before fading out, leaving the result visible.
            mResultEffect.Exit(() => { 
                if(mQCounter >= 10)
                {
                    OnGameover();
                }
                else 
                {
                    NextQuestion();
                }
            }, 2);
        });
    }

    void OnGameover()
    {
        ResultDialog.Show(mScore, (_res) => {
            if(_res == eResultInput.HOME)
            {
                SceneManager.LoadScene("Main");
            }
            else
            {
                Replay();
            }
        });
    }

    public void Replay()
    {
        ResultDialog.Hide();
        Refresh();
        NextQuestion();
    }

}
