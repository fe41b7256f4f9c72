/*
 * Keeps a slider and the brush size in step: Start reads the current value, and OnChangedValue
 * writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrushSizeSlider : MonoBehaviour
{
    public Slider mSlider;

    private void Start()
    {
        mSlider.value = Editor.active.brushControl.brushSize;
    }
    
    public void OnChangedValue()
    {
        Editor.active.brushControl.brushSize = mSlider.value;
    }
}
