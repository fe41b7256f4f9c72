/*
 * Tests the example's scenes end to end by feeding text commands to Game and checking pixels,
 * component state and console lines. Each test gets a fresh instance whose constructor redirects
 * Console output into a buffer, starts the game and drains the startup lines. Run feeds whole
 * command lines, while Stamp pairs Command with Run so a press and release land in one frame.
 * Lines returns and clears what was printed, so a test can call it between steps to see only the
 * output of the steps after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the example's scenes with its typed commands and reads what the scripts left behind.
/// </summary>
public class GameTests
{
    readonly StringWriter mOutput = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public GameTests()
    {
        // Output must be captured before Game.Start, or startup lines would reach the real
        // console.
        Console.SetOut(mOutput);
        Game.Start();
        // Discards startup output so a test's first Lines call sees only its own commands.
        Lines();
    }

    static void Run(params string[] pLines)
    {
        foreach (var lLine in pLines)
            Game.Run(lLine);
    }

    /// <summary>
    /// Press and release in one frame: a single stamp.
    /// </summary>
    static void Stamp(int x, int y)
    {
        // The press goes through Command and only the release through Run, so both fall in one
        // frame and leave one stamp rather than a frame-by-frame darkening.
        Game.Command($"down DrawingRegion {x} {y}");
        Run($"up DrawingRegion {x} {y}");
    }

    static Color Pixel(int x, int y) { return Game.Pixel(x, y); }

    static Image ImageOf(string pName) { return Game.Find(pName).GetComponent<Image>(); }

    static bool Shown(string pName) { return Game.Find(pName).activeInHierarchy; }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    string[] Lines()
    {
        // Trims a trailing carriage return so the lines compare equal under either line ending.
        var lLines = mOutput.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
        // Clearing the buffer makes each call return only what was printed since the last one.
        mOutput.GetStringBuilder().Clear();
        return lLines;
    }

    [Fact]
    public void Paint_PressMoveRelease_PaintsBlackUnderTheStampsOnly()
    {
        Run("click PaintButton", "down DrawingRegion 100 100", "drag DrawingRegion 120 100", "up DrawingRegion 120 100", "drag DrawingRegion 200 200");
        Assert.Equal(Color.black, Pixel(100, 100));
        // The stamps at 100 and 120 reach x 125 and y 105, so this texel is painted; the drag at
        // 200,200 after the release must not paint.
        Assert.Equal(Color.black, Pixel(125, 105));
        Assert.Equal(Color.white, Pixel(10, 10));
        Assert.Equal(Color.white, Pixel(200, 200));
    }

    [Fact]
    public void Touch_MobileBrushController_PaintsAtTheFirstTouch()
    {
        Run("click PaintButton");
        Editor.active.gameObject.AddComponent<MobileBrushController>();
        // Input.touches is static and shared with later tests, so it is emptied again after the
        // stamp.
        Input.touches = new[] { new Touch { position = new Vector2(200, 50) } };
        Stamp(10, 10);
        Input.touches = new Touch[0];
        // The stamp lands at the touch position 200,50, not at the pointer's 10,10.
        Assert.Equal(Color.black, Pixel(200, 50));
    }

    [Fact]
    public void Swatch_Blue_PaintsBlueAndMovesTheMarker()
    {
        Run("click PaintButton", "click Blue");
        Stamp(50, 50);
        Assert.Equal(new Color(0, 0, 1, 1), Pixel(50, 50));
        Assert.Equal(Game.Find("Blue").transform.position, Game.Find("SwatchMarker").transform.position);
    }

    [Fact]
    public void ColourWheel_PicksTheColourUnderThePointer_AndDoneAppliesIt()
    {
        Run("click PaintButton", "click PalleteButton");
        Assert.True(Shown("PalleteDialog"));
        Assert.Equal(Color.black, ImageOf("Old").color);
        Assert.Equal(Color.black, ImageOf("New").color);

        // Three quarters across and up the 100x100 wheel at the screen's centre.
        Run("drag Wheel 185 145");
        // The wheel is 100 wide and centred, so its lower-left corner is at 110,70; 185,145 is 75
        // units in on each axis, which gives red and green near 0.75.
        Color lPicked = ImageOf("New").color;
        Assert.Equal(0.75f, lPicked.r, 0.01f);
        Assert.Equal(0.75f, lPicked.g, 0.01f);
        // Old keeps the colour in use until Done applies New.
        Assert.Equal(Color.black, ImageOf("Old").color);

        Run("click Done");
        Assert.False(Shown("PalleteDialog"));
        Assert.Equal(lPicked, ImageOf("Red").color);
        Stamp(50, 50);
        Assert.Equal(lPicked, Pixel(50, 50));
    }

    [Fact]
    public void SizeAndOpacity_SetTheStamp_AndAHeldPointerDarkensFrameByFrame()
    {
        Run("click PaintButton", "slide Size 0.1");
        Stamp(100, 100);
        // 24 texels wide; the default 12 ends at x 105.
        Assert.Equal(Color.black, Pixel(110, 100));

        Run("slide Opacity 0.5");
        Game.Command("down DrawingRegion 200 50");
        // At opacity 0.5 each frame halves the white texel's red: 1 becomes 0.5, then 0.25 after
        // one more frame, then 0.125.
        Assert.Equal(0.5f, Pixel(200, 50).r, 0.001f);
        Run("drag DrawingRegion 200 50");
        Assert.Equal(0.25f, Pixel(200, 50).r, 0.001f);
        Run("drag DrawingRegion 200 50");
        Assert.Equal(0.125f, Pixel(200, 50).r, 0.001f);
    }

    [Fact]
    public void Eraser_PaintsWhite_AndBrushPaintsInColourAgain()
    {
        Run("click PaintButton");
        Stamp(100, 100);
        Run("click Eraser");
        Stamp(100, 100);
        Assert.Equal(Color.white, Pixel(100, 100));
        Run("click Brush");
        Stamp(150, 100);
        Assert.Equal(Color.black, Pixel(150, 100));
    }

    [Fact]
    public void Trash_ClearsTheCanvas()
    {
        Run("click PaintButton");
        Stamp(100, 100);
        Run("click Trash");
        Assert.Equal(Color.white, Pixel(100, 100));
    }

    [Fact]
    public void Quiz_TenPictures_ThenTheScore_ReplayStartsAtZero_ExitLoadsMain()
    {
        Run("click QuizButton");
        var lShown = new string[10];
        for (int i = 0; i < 10; i++)
        {
            // Records each picture shown so the test can check that all ten come up once each.
            lShown[i] = ImageOf("Screen").sprite.name;
            Run("click Safe");
            // Answering Safe every time is right only for the pictures whose names start with
            // safe.
            Assert.Equal(lShown[i].StartsWith("safe") ? "correct" : "wrong", ImageOf("Result").sprite.name);
            // Waiting past the result lets the quiz move on to the next picture.
            Run("wait 3.1");
        }
        Assert.Equal(new[] { "nsafe1", "nsafe2", "nsafe3", "nsafe4", "nsafe5", "safe1", "safe2", "safe3", "safe4", "safe5" },
                     lShown.OrderBy(s => s, StringComparer.Ordinal));
        // Five of the ten pictures are safe, so answering Safe throughout scores 5.
        Assert.Contains(">5<", Game.Find("Label").GetComponent<Text>().text);
        Assert.False(Shown("Quiz"));

        Run("click Replay");
        Assert.True(Shown("Quiz"));
        Assert.False(Shown("ResultDialog"));
        for (int i = 0; i < 10; i++)
            Run(ImageOf("Screen").sprite.name.StartsWith("safe") ? "click NotSafe" : "click Safe", "wait 3.1");
        Assert.Contains(">0<", Game.Find("Label").GetComponent<Text>().text);

        // Drains the quiz output so only Exit's lines are compared.
        Lines();
        Run("click Exit");
        Assert.Equal(new[] { "audio: click", "scene: Main" }, Lines());
    }

    [Fact]
    public void Story_ChoicesSwapStepsAndBackgrounds()
    {
        Run("click StoryButton", "click Choice1");
        Assert.Null(Game.Find("Step1"));
        Assert.Null(Game.Find("Choice1"));
        // Step2 is expected under the WDYD object once Step1 and Choice1 are gone.
        Assert.Equal("WDYD", Game.Find("Step2").transform.parent.gameObject.name);
        Assert.Equal("bg2", ImageOf("Background").sprite.name);

        Run("click Choice2");
        Assert.Null(Game.Find("Step2"));
        Assert.Equal("bg3", ImageOf("Background").sprite.name);
    }

    [Fact]
    public void MainMenu_LoadsScenes_PlaysTheMovie_OpensTheLink()
    {
        Run("click PaintButton", "click Home", "click QuizButton", "load Main", "click StoryButton", "load Main");
        Assert.Equal(new[] { "scene: Paint", "scene: Main", "scene: SafeOrNot", "scene: Main", "scene: WDYD", "scene: Main" },
                     Lines().Where(l => l.StartsWith("scene:")));
        Run("click MovieButton");
        Assert.Equal(new[] { "movie: Operation_Edith.mp4" }, Lines());
        Run("click LinkButton");
        Assert.Equal(new[] { "url: https://example.org/" }, Lines());
    }

    [Fact]
    public void Sound_BackgroundStartsOnce_AndButtonsClick()
    {
        // As at a fresh start of the game.
        typeof(PlayBGSound).GetField("mIsBGSInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Game.Start();
        Run("load Main");
        // Exactly one background line shows that loading Main after Start does not start the loop
        // twice.
        Assert.Single(Lines(), "audio: BG (loop)");
        Run("click PaintButton");
        Assert.Contains("audio: click", Lines());
    }

    [Fact]
    public void Toggle_SwapsSpritesAndReportsOnThenOff()
    {
        Run("click Toggle");
        Assert.Equal("toggle_on", ImageOf("Toggle").sprite.name);
        Assert.Equal("toggle_on_pressed", Game.Find("Toggle").GetComponent<Button>().spriteState.pressedSprite.name);
        Run("click Toggle");
        Assert.Equal("toggle_off", ImageOf("Toggle").sprite.name);
        Assert.Equal("toggle_off_pressed", Game.Find("Toggle").GetComponent<Button>().spriteState.pressedSprite.name);
        Assert.Equal(new[] { "toggle: on", "toggle: off" }, Lines());
    }

    [Fact]
    public void Quiz_IgnoresAnAnswerWhileTheResultShows()
    {
        Run("click QuizButton");
        Lines();
        Run("click Safe", "click NotSafe");
        // Only one click sound appears, so the second answer made while the result shows is
        // ignored.
        Assert.Equal(new[] { "audio: click" }, Lines());
    }

    [Fact]
    public void ColourWheel_CancelAndADragOutsideKeepTheColours()
    {
        // 10,10 lies outside the wheel, so New stays black.
        Run("click PaintButton", "click PalleteButton", "drag Wheel 10 10");
        Assert.Equal(Color.black, ImageOf("New").color);
        Run("drag Wheel 185 145", "click Cancel");
        Assert.False(Shown("PalleteDialog"));
        // Cancel leaves the Red swatch at pure red and the brush black despite the drag inside the
        // wheel.
        Assert.Equal(new Color(1, 0, 0, 1), ImageOf("Red").color);
        Stamp(50, 50);
        Assert.Equal(Color.black, Pixel(50, 50));
    }

    [Fact]
    public void SwatchesAndTools_KeepTheirSelection_EraserStaysWhite_SizeIsShared()
    {
        Run("click PaintButton", "click Red");
        var lSwatches = Game.Find("Swatches").GetComponent<UISelectGroup>();
        Assert.Same(Game.Find("Red").GetComponent<BrushColorButton>(), lSwatches.selected);
        Assert.Equal(Game.Find("Red").transform.position, Game.Find("SwatchMarker").transform.position);

        Stamp(100, 100);
        Run("click Eraser", "click Blue");
        Stamp(100, 100);
        // Choosing Blue while the eraser is active still paints white.
        Assert.Equal(Color.white, Pixel(100, 100));

        Run("slide Size 0.1", "click Brush");
        Stamp(150, 100);
        // The size set while erasing carries over to the brush: a 24-wide stamp at 150 reaches x
        // 160 in the chosen blue.
        Assert.Equal(new Color(0, 0, 1, 1), Pixel(160, 100));
    }

    [Fact]
    public void SelectButton_WithoutAGroup_TogglesItsSelectorOnEachClick()
    {
        var lSelector = new GameObject("Selector");
        var lPlain = new GameObject("Plain");
        lPlain.AddComponent<Button>();
        // With no UISelectGroup in play, each click on the button flips the Selector's active
        // state.
        lPlain.AddComponent<UISelectButton>().mSelector = lSelector;
        Run("wait 0", "click Plain");
        Assert.True(lSelector.activeSelf);
        Run("click Plain");
        Assert.False(lSelector.activeSelf);
    }
}
