/*
 * Uses BrushController unchanged, so painting follows the mouse position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PCBrushController : BrushController
{
    
}
