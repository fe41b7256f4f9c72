// Plays the Unity host's part: builds the game's four scenes as the editor would hold them, loads Main,
// then turns each typed command into a click, drag or slider move and runs one frame after it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Registers the four scene builders and turns console lines into input. Start must run before Run
/// or Command, because it sets the screen size and registers the scenes that every later command
/// depends on.
/// </summary>
public static class Game
{
    /// <summary>
    /// The story's Step2 template, which the editor keeps outside the scene.
    /// </summary>
    static GameObject mTemplate;

    /// <summary>
    /// Console.ReadLine gives null once standard input ends, and that ends the loop.
    /// </summary>
    public static void Main()
    {
        Start();
        string lLine;
        while ((lLine = Console.ReadLine()) != null)
            Run(lLine);
    }

    public static void Start()
    {
        // The size must be set before any scene builds, because Brush.width multiplies by
        // Screen.height. For example, a brush size of 0.1 gives a stamp 24 texels wide.
        Screen.width = 320;
        Screen.height = 240;
        // Registering only maps a name to its builder. Nothing is built until LoadScene runs that
        // builder.
        SceneManager.scenes["Main"] = BuildMain;
        SceneManager.scenes["Paint"] = BuildPaint;
        SceneManager.scenes["SafeOrNot"] = BuildSafeOrNot;
        SceneManager.scenes["WDYD"] = BuildWDYD;
        SceneManager.LoadScene("Main");
        // LoadScene only wakes the scene's components, so this first frame is where their Start
        // methods run.
        Player.Frame();
    }

    /// <summary>
    /// Exactly one frame follows each command, so new Starts and all Updates run before the next
    /// line is read.
    /// </summary>
    public static void Run(string pLine)
    {
        Command(pLine);
        Player.Frame();
    }

    /// <summary>
    /// One command without the frame that follows it.
    /// </summary>
    public static void Command(string pLine)
    {
        // Empty entries are dropped, so extra spaces between words don't matter. A blank or
        // all-space line gives no words and does nothing.
        string[] a = pLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length > 0)
            Player.Safe(() => Do(a));
    }

    public static GameObject Find(string pName)
    {
        // Player.objects keeps objects in creation order, so when names repeat, the earliest live
        // one outside the template tree wins. If none matches, the result is null.
        return Player.objects.FirstOrDefault(g => g.name == pName && !InTemplate(g.transform));
    }

    public static Color Pixel(int pX, int pY)
    {
        // Texture2D.GetPixel takes coordinates with row 0 at the bottom and clamps out-of-range
        // values to the edge.
        return ((Texture2D)Editor.active.canvas.mImage.texture).GetPixel(pX, pY);
    }

    static bool InTemplate(RectTransform pTransform)
    {
        // Walks up the parents to the root. The result is true if the object or any ancestor is
        // mTemplate. While mTemplate is null it is always false.
        return pTransform != null && (pTransform.gameObject == mTemplate || InTemplate(pTransform.parent));
    }

    static void Do(string[] a)
    {
        // Commands that name no object are handled first. Every other command takes an object name
        // in a[1].
        if (a[0] == "load")
        {
            SceneManager.LoadScene(a[1]);
            return;
        }
        if (a[0] == "wait")
        {
            // Counts frames in steps of Time.deltaTime. Example for wait 0.25: frames run at t =
            // 1/30 to 7/30, which is seven frames. Run's own frame then makes eight, about 0.267
            // s.
            for (float t = Time.deltaTime; t < F(a[1]); t += Time.deltaTime)
                Player.Frame();
            return;
        }
        if (a[0] == "pixel")
        {
            // Prints only r, g and b, each with up to three decimals. Alpha is left out.
            Color c = Pixel(int.Parse(a[1]), int.Parse(a[2]));
            Console.WriteLine(S(c.r) + " " + S(c.g) + " " + S(c.b));
            return;
        }
        GameObject g = Find(a[1]);
        // Show also reports hidden objects. Any other command on an object that is inactive in the
        // hierarchy (itself or under an inactive parent) only prints that the object is hidden.
        if (g == null || a[0] != "show" && !g.activeInHierarchy)
        {
            Console.WriteLine(a[1] + (g == null ? " is not in this scene" : " is hidden"));
            return;
        }
        switch (a[0])
        {
            case "show": Show(g); break;
            // Runs the onClick listeners directly. If the object has no Button, GetComponent gives
            // null and Safe prints the resulting exception.
            case "click": g.GetComponent<Button>().onClick.Invoke(); break;
            case "slide": g.GetComponent<Slider>().value = F(a[2]); break;
            case "down": Pointer(g, EventTriggerType.PointerDown, a); break;
            case "drag": Pointer(g, EventTriggerType.Drag, a); break;
            case "up": Pointer(g, EventTriggerType.PointerUp, a); break;
            default: Console.WriteLine("unknown command " + a[0]); break;
        }
    }

    /// <summary>
    /// Sets the screen position first, because the event data passed to the handlers carries no
    /// position; handlers that need it must read Input.mousePosition. Only entries whose eventID
    /// matches the command's type run.
    /// </summary>
    static void Pointer(GameObject g, EventTriggerType pType, string[] a)
    {
        Input.mousePosition = new Vector3(F(a[2]), F(a[3]), 0);
        foreach (var lEntry in g.GetComponent<EventTrigger>().triggers.Where(e => e.eventID == pType))
            lEntry.callback.Invoke(new BaseEventData());
    }

    static void Show(GameObject g)
    {
        var t = g.transform;
        // The printed position is the sum of anchoredPositions up the parent chain. For example,
        // Green at 30, 0 under Swatches at 20, 220 prints "at 50 220".
        string s = g.name + ": " + (g.activeInHierarchy ? "shown" : "hidden") + ", parent " + (t.parent == null ? "none" : t.parent.gameObject.name)
                 + ", at " + S(t.position.x) + " " + S(t.position.y);
        var lImage = g.GetComponent<Image>();
        // The image, text and slider parts are appended only when that component is present,
        // always in that order.
        if (lImage != null)
            s += ", sprite " + (lImage.sprite == null ? "none" : lImage.sprite.name) + ", colour " + S(lImage.color.r) + " " + S(lImage.color.g) + " " + S(lImage.color.b) + " " + S(lImage.color.a);
        var lText = g.GetComponent<Text>();
        if (lText != null)
            s += ", text " + lText.text;
        var lSlider = g.GetComponent<Slider>();
        if (lSlider != null)
            s += ", value " + S(lSlider.value);
        Console.WriteLine(s);
    }

    /// <summary>
    /// Parses with the invariant culture, so "0.5" works under any locale.
    /// </summary>
    static float F(string pText) { return float.Parse(pText, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Prints at most three decimals and drops trailing zeros: 0.5 gives "0.5", 1 gives "1", and
    /// 1/3 gives "0.333".
    /// </summary>
    static string S(float pValue) { return pValue.ToString("0.###", CultureInfo.InvariantCulture); }

    /// <summary>
    /// Passing false keeps x and y as the offset from the parent. A null parent makes a root
    /// object, and LoadScene removes root objects on the next scene change unless they were kept.
    /// Width and height default to 40 by 20.
    /// </summary>
    static GameObject Make(string pName, GameObject pParent, float x, float y, float w = 40, float h = 20)
    {
        var g = new GameObject(pName);
        g.transform.SetParent(pParent?.transform, false);
        g.transform.anchoredPosition = new Vector2(x, y);
        g.transform.sizeDelta = new Vector2(w, h);
        return g;
    }

    /// <summary>
    /// A button with its Image as target graphic, and the handler the inspector wires to its onClick.
    /// </summary>
    static Button Btn(string pName, GameObject pParent, float x, float y, Action pOnClick = null)
    {
        var lButton = Make(pName, pParent, x, y).AddComponent<Button>();
        lButton.targetGraphic = lButton.gameObject.AddComponent<Image>();
        if (pOnClick != null)
            lButton.onClick.AddListener(pOnClick);
        return lButton;
    }

    /// <summary>
    /// A button run by a script of the game.
    /// </summary>
    static T Btn<T>(string pName, GameObject pParent, float x, float y) where T : Component, new()
    {
        // The script is added after the Button and Image, so GetComponent on the script's object
        // finds both.
        return Btn(pName, pParent, x, y).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The sprite carries only a name, which Show prints to tell sprites apart.
    /// </summary>
    static Sprite Named(string pName) { return new Sprite { name = pName }; }

    static void BuildMain()
    {
        Make("Music", null, 0, 0).AddComponent<PlayBGSound>();
        Btn<LoadLevelButton>("PaintButton", null, 160, 180).mLevel = "Paint";
        Btn<LoadLevelButton>("QuizButton", null, 160, 150).mLevel = "SafeOrNot";
        Btn<LoadLevelButton>("StoryButton", null, 160, 120).mLevel = "WDYD";
        Btn<ButtonPlayMovie>("MovieButton", null, 160, 90);
        var lLink = Btn<ButtonRunLink>("LinkButton", null, 160, 60);
        lLink.mLink = "https://example.org/";
        // This builder wires a click listener only for LinkButton. The other Btn<T> buttons in
        // this scene get none from it.
        lLink.GetComponent<Button>().onClick.AddListener(lLink.RunLink);
        var lToggle = Btn<ToggleButton>("Toggle", null, 290, 220);
        lToggle.mButton = lToggle.GetComponent<Button>();
        // The chained assignment makes the off sprite both mOffNormal and the image's starting
        // sprite.
        lToggle.mOffNormal = lToggle.GetComponent<Image>().sprite = Named("toggle_off");
        lToggle.mOffPressed = Named("toggle_off_pressed");
        lToggle.mOnNormal = Named("toggle_on");
        lToggle.mOnPressed = Named("toggle_on_pressed");
        lToggle.mOnToggle = (_on) => Console.WriteLine(_on ? "toggle: on" : "toggle: off");
    }

    static void BuildPaint()
    {
        var lEditor = Make("Editor", null, 0, 0).AddComponent<Editor>();
        lEditor.canvas = Make("Canvas", null, 160, 120).AddComponent<Canvas>();
        lEditor.canvas.mImage = lEditor.canvas.gameObject.AddComponent<RawImage>();
        // The region covers the full 320 by 240 screen around the centre 160, 120. Its
        // EventTrigger gets no entries here.
        lEditor.canvas.mDrawingRegion = Make("DrawingRegion", null, 160, 120, 320, 240).AddComponent<Button>();
        lEditor.canvas.mDrawingRegion.gameObject.AddComponent<EventTrigger>();

        // Each group is added after its buttons, so it applies its selection after their Start.
        var lSwatches = Make("Swatches", null, 20, 220);
        var lRed = Btn<BrushColorButton>("Red", lSwatches, 0, 0);
        lRed.mColor = new Color(1, 0, 0, 1);
        var lGreen = Btn<BrushColorButton>("Green", lSwatches, 30, 0);
        lGreen.mColor = new Color(0, 1, 0, 1);
        var lBlue = Btn<BrushColorButton>("Blue", lSwatches, 60, 0);
        lBlue.mColor = new Color(0, 0, 1, 1);
        var lSwatchGroup = lSwatches.AddComponent<UISelectGroup>();
        lSwatchGroup.mButtons = new UISelectButton[] { lRed, lGreen, lBlue };
        lSwatchGroup.mInitSelected = lRed;
        lSwatchGroup.mSelector = Make("SwatchMarker", lSwatches, 0, 0);
        lSwatchGroup.mSelector.AddComponent<Image>();

        var lTools = Make("Tools", null, 20, 190);
        var lBrush = Btn<PaintModeButton>("Brush", lTools, 0, 0);
        var lToolGroup = lTools.AddComponent<UISelectGroup>();
        lToolGroup.mButtons = new UISelectButton[] { lBrush, Btn<EraserButton>("Eraser", lTools, 30, 0) };
        lToolGroup.mInitSelected = lBrush;

        var lSize = Make("Size", null, 20, 160).AddComponent<BrushSizeSlider>();
        lSize.mSlider = lSize.gameObject.AddComponent<Slider>();
        // The slider's new value is dropped, because OnChangedValue takes no argument.
        lSize.mSlider.onValueChanged.AddListener((_value) => lSize.OnChangedValue());
        var lOpacity = Make("Opacity", null, 20, 130).AddComponent<BrushOpacitySlider>();
        lOpacity.mSlider = lOpacity.gameObject.AddComponent<Slider>();
        lOpacity.mSlider.onValueChanged.AddListener((_value) => lOpacity.OnChangedValue());

        Btn<TrashButton>("Trash", null, 20, 100);
        Btn<PalleteDialogActivateButton>("PalleteButton", null, 20, 70).mPalleteGroup = lSwatchGroup;
        Btn<LoadLevelButton>("Home", null, 20, 20).mLevel = "Main";

        var lDialog = Make("PalleteDialog", null, 160, 120, 160, 200).AddComponent<PalleteDialog>();
        lDialog.mWheelButton = Make("Wheel", lDialog.gameObject, 0, 0, 100, 100).AddComponent<Button>();
        lDialog.mWheelButton.targetGraphic = lDialog.mWheelButton.gameObject.AddComponent<RawImage>();
        ((RawImage)lDialog.mWheelButton.targetGraphic).texture = WheelTexture();
        var lWheelTrigger = lDialog.mWheelButton.gameObject.AddComponent<EventTrigger>();
        // Both PointerDown and Drag call OnDrag, so the down and drag commands act the same on the
        // wheel.
        foreach (var lType in new[] { EventTriggerType.PointerDown, EventTriggerType.Drag })
        {
            var lEntry = new EventTrigger.Entry { eventID = lType };
            lEntry.callback.AddListener((_data) => lDialog.OnDrag());
            lWheelTrigger.triggers.Add(lEntry);
        }
        lDialog.mOld = Make("Old", lDialog.gameObject, -40, 75).AddComponent<Image>();
        lDialog.mNew = Make("New", lDialog.gameObject, 40, 75).AddComponent<Image>();
        Btn("Done", lDialog.gameObject, -40, -75, lDialog.OnDone);
        Btn("Cancel", lDialog.gameObject, 40, -75, lDialog.Cancel);
        // The dialog is built hidden, and AwakeAll skips inactive objects, so its components stay
        // unwoken until it is activated.
        lDialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stands in for the wheel's art: red rises left to right and green bottom to top.
    /// </summary>
    static Texture2D WheelTexture()
    {
        // A worked example: pixel (63, 0) is pure red, (0, 63) is pure green, and (32, 32) is
        // about 0.508 red and 0.508 green.
        var lTex = new Texture2D(64, 64, TextureFormat.RGB24, false);
        for (int x = 0; x < 64; x++)
        {
            for (int y = 0; y < 64; y++)
                lTex.SetPixel(x, y, new Color(x / 63f, y / 63f, 0, 1));
        }
        return lTex;
    }

    static void BuildSafeOrNot()
    {
        var lGame = Make("SafeOrNot", null, 0, 0).AddComponent<SafeOrNot>();
        var lQuiz = Make("Quiz", null, 160, 120, 320, 240);
        lGame.mScreenImg = Make("Screen", lQuiz, 0, 20, 200, 150).AddComponent<Image>();
        Btn("Safe", lQuiz, -60, -90, () => lGame.OnInputAnswer(true));
        Btn("NotSafe", lQuiz, 60, -90, () => lGame.OnInputAnswer(false));
        // Result is a root object rather than a child of Quiz, so hiding Quiz leaves it active.
        lGame.mResultEffect = Make("Result", null, 160, 120, 100, 100).AddComponent<EffectFade>();
        lGame.mResultEffect.mImage = lGame.mResultEffect.gameObject.AddComponent<Image>();
        lGame.mResultEffect.mRuntime = 0.5f;
        // A linear curve from (0, 0) to (1, 1) maps time straight to value.
        lGame.mResultEffect.mCurve = AnimationCurve.Linear(0, 0, 1, 1);
        lGame.mCorrectSprite = Named("correct");
        lGame.mNCorrectSprite = Named("wrong");

        var lDialog = Make("ResultDialog", null, 160, 120, 200, 150).AddComponent<ResultDialog>();
        lDialog.mLabel = Make("Label", lDialog.gameObject, 0, 30).AddComponent<Text>();
        lDialog.mToHide = lQuiz;
        Btn("Replay", lDialog.gameObject, -50, -40, lDialog.Replay);
        Btn("Exit", lDialog.gameObject, 50, -40, lDialog.Exit);
        lDialog.gameObject.SetActive(false);
    }

    static void BuildWDYD()
    {
        var lScene = Make("WDYD", null, 160, 120, 320, 240).AddComponent<WDYDScene>();
        lScene.mBGImg = Make("Background", lScene.gameObject, 0, 0, 320, 240).AddComponent<Image>();
        lScene.mBGImg.sprite = Named("bg1");
        var lStep1 = Make("Step1", lScene.gameObject, 0, -12, 300, 100);

        // The template is a root object, kept out of the WDYD tree and made inactive, so its
        // SetupUI does not wake.
        mTemplate = Make("Step2", null, 0, 0, 300, 100);
        mTemplate.AddComponent<SetupUI>();
        var lChoice2 = Btn<WDYDButton>("Choice2", mTemplate, 0, -30);
        // Instantiate remaps references that point into the copied tree. A copy's Choice2
        // therefore points at that copy, not at the template.
        lChoice2.mToDestroy = mTemplate;
        lChoice2.mBG = Named("bg3");
        mTemplate.SetActive(false);

        var lChoice1 = Btn<WDYDButton>("Choice1", lScene.gameObject, 0, -90);
        lChoice1.mToDestroy = lStep1;
        lChoice1.mToInstantiate = mTemplate;
        lChoice1.mBG = Named("bg2");
        lChoice1.mDestroyMe = true;
    }
}
