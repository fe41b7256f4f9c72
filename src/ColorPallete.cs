/*
 * Holds a static colour, which BrushController.Awake reads when it builds the paint brush.
 */
using UnityEngine;

public class ColorPallete : MonoBehaviour
{
    public static Color currentColor = Color.green;
    
    private void Start()
    {
        
    }
}
