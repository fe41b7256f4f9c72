/*
 * Plays the click sound, then loads the scene named mLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadLevelButton : UIButton
{
    public string mLevel;
    protected override void OnPressed()
    {
        base.OnPressed();
        SceneManager.LoadScene(mLevel);
    }
}
