/*
 * Plays the click sound, then clears the canvas to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrashButton : UIButton
{
    protected override void OnPressed()
    {
        base.OnPressed();
        Editor.active.canvas.Clear();
    }
}
