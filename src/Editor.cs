/*
 * Publishes itself as Editor.active and attaches a PCBrushController; other UI scripts reach the
 * canvas and brush through it.
 */
using UnityEngine;

public class Editor : MonoBehaviour
{
    public static Editor active;

    public Canvas   canvas;
    public BrushController brushControl;

    private void Awake()
    {
        active = this;
        brushControl = gameObject.AddComponent<PCBrushController>();
    }
}
