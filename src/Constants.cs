/*
 * Holds the default brush colour (opaque black), size and opacity that BrushController.Awake
 * applies.
 */
using UnityEngine;

public class Constants
{
	public static Color BRUSH_COLOR = new Color(0, 0, 0, 1);
	public const float 	BRUSH_SIZE = 0.05f;
	public const float 	BRUSH_OPACITY = 1f;
}
