/*
 * Turns pointer input over the canvas drawing region into paint strokes. Awake builds a paint
 * brush and a white eraser, applies the default size, opacity and colour, and hooks PointerDown
 * and PointerUp on the region's EventTrigger. A press paints once and sets a flag. Update then
 * paints at the current screen position every frame until release. Size and opacity are stored
 * here and pushed onto whichever brush is current, so switching brushes keeps them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BrushController : MonoBehaviour
{
    public Brush defaultBrush;
    public Brush eraser;
    public Vector2 location;
    private Canvas mCanvas;
    private bool mIsInputActive = false;
    private Brush mCurrentBrush;
    private Color mColor;

    private float mBrushSize = 1f;
    private float mOpacity = 1f;

    /// <summary>
    /// Setting a brush copies the stored size and opacity onto it, so the eraser and paint brush
    /// share the slider values.
    /// </summary>
    public Brush currentBrush
    {
        get { return mCurrentBrush; }
        set { 
            mCurrentBrush = value; 
            mCurrentBrush.size = mBrushSize; 
            mCurrentBrush.opacity = mOpacity; 
        }
    }

    public Color color 
    {   
        get {
            return mColor;
        }
        set {
            mColor = value;
            // Only the paint brush takes the colour; the eraser stays white.
            defaultBrush.color = value;
        }
    }

    public float brushSize
    {
        get { return mBrushSize; }
        set { mBrushSize = value; currentBrush.size = value;  }
    }

    public float brushOpacity
    {
        get { return mOpacity; }
        set { mOpacity = value; currentBrush.opacity = value;  }
    }

    protected virtual void Awake()
    {
        // Reads Editor.active, so Editor must set it before adding this component.
        mCanvas = Editor.active.canvas;
        //Brush
        defaultBrush = new Brush(Brush.LoadBrushTex("default"), ColorPallete.currentColor, Constants.BRUSH_SIZE);
        //Eraser
        eraser = new Brush(Brush.LoadBrushTex("default"), Color.white, Constants.BRUSH_SIZE);
        mBrushSize = Constants.BRUSH_SIZE;
        mOpacity = Constants.BRUSH_OPACITY;       
        // Size and opacity are assigned first because the currentBrush setter copies them onto the
        // brush.
        currentBrush = defaultBrush;
        color = Constants.BRUSH_COLOR;
        //Setup event
        EventTrigger lTrigger = mCanvas.mDrawingRegion.GetComponent<EventTrigger>();

        EventTrigger.Entry beginTrigger = new EventTrigger.Entry();
        beginTrigger.callback.AddListener((_pData) => { this.BeginPaint(_pData); });
        beginTrigger.eventID = EventTriggerType.PointerDown;

        EventTrigger.Entry endTrigger = new EventTrigger.Entry();
        endTrigger.callback.AddListener((_pData) => { this.EndPaint(_pData); });
        endTrigger.eventID = EventTriggerType.PointerUp;
       
        lTrigger.triggers.Add(beginTrigger);
        lTrigger.triggers.Add(endTrigger);
    }

    protected virtual Vector2 GetScreenPosition() 
    {
        return Input.mousePosition;
    }

    public void BeginPaint(BaseEventData pData)
    {
        mIsInputActive = true;
        location = GetScreenPosition();
        DoPaint();
    }

    public void OnMovePaint(Vector2 pLocation)
    {
        if (location != GetScreenPosition())
        {
            location = GetScreenPosition();
            DoPaint();
        }
    }

    public void EndPaint(BaseEventData pData)
    {
        mIsInputActive = false;
    }

    private void DoPaint() {
        location = GetScreenPosition();
        mCanvas.Paint((int)location.x, (int)location.y, currentBrush);
    }

    //Keep drawing
    private void Update()
    {
        if(mIsInputActive)
        {
            DoPaint();
        }
    }
}
