/*
 * Paints at the first touch position instead of the mouse position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MobileBrushController : BrushController
{
    protected override Vector2 GetScreenPosition()
	{
		return Input.touches[0].position;
	}
}
