/*
 * Plays a full-screen movie when pressed, skipping the base click sound and scene load.
 */
using UnityEngine;

public class ButtonPlayMovie : LoadLevelButton
{
    protected override void OnPressed()
    {
        Handheld.PlayFullScreenMovie("Operation_Edith.mp4", Color.black, FullScreenMovieControlMode.Minimal);
    }
}
