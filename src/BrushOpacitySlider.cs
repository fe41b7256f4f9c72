/*
 * Keeps a slider and the brush opacity in step: Start reads the current value, and OnChangedValue
 * writes it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrushOpacitySlider : MonoBehaviour
{
    public Slider mSlider;

    private void Start()
    {
        mSlider.value = Editor.active.brushControl.brushOpacity;
    }
    
    public void OnChangedValue()
    {
        Editor.active.brushControl.brushOpacity = mSlider.value;
    }
}
