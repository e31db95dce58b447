/*
 * Drives each scene helper component on a few hand-built objects, advancing the shared Host by
 * frames, mouse presses and touches, and checks the transforms, sprites, sounds, events and flags
 * they leave behind. Small local helpers build the objects: Add makes a named GameObject with one
 * component, Cam makes a tagged camera ten units back, and Press, Release, Click and Finger feed
 * input and then run one frame. Expected numbers are written as the arithmetic that yields them,
 * many as a per-second rate divided by 60 for one frame, and Near allows 0.01 either way for float
 * drift. Each test builds its whole scene itself on the engine the GameTest base has just emptied.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scene helpers, each on the few objects a scene gives it, run by frames and input.</summary>
public class HelperScriptTests : GameTest
{
    /// <summary>
    /// Each call makes a new GameObject, so two components share an object only when the second is
    /// added through the first one's gameObject.
    /// </summary>
    static T Add<T>(string name = "o") where T : Component => new GameObject(name).AddComponent<T>();
    /// <summary>
    /// The tolerance is absolute, 0.01 either side, which suits angles and per-frame rates where
    /// float rounding makes Equal too strict.
    /// </summary>
    static void Near(double expected, double actual) => Assert.InRange(actual, expected - 0.01, expected + 0.01);

    /// <summary>
    /// The name is the tag unless a test renames it. At z -10 the camera faces objects at z 0, so a
    /// press at the screen centre reaches a collider at the origin.
    /// </summary>
    static Camera Cam(string tag)
    {
        Camera c = Add<Camera>(tag);
        c.tag = tag;
        c.transform.position = new Vector3(0, 0, -10);
        return c;
    }

    /// <summary>
    /// The pointer is placed before the button goes down so the frame that sees the press also sees
    /// its position; Release keeps that position.
    /// </summary>
    static void Press(float x, float y) { Host.MouseAt(x, y); Host.MouseDown(); Host.Frame(); }
    static void Release() { Host.MouseUp(); Host.Frame(); }
    static void Click(float x, float y) { Press(x, y); Release(); }
    /// <summary>
    /// Each call replaces every active touch with this single one for one frame; a SetTouches call
    /// with no touches clears them.
    /// </summary>
    static void Finger(float x, float y, TouchPhase phase)
    {
        Host.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
        Host.Frame();
    }

    [Fact] // J29
    public void CamerasFollowLookTurnBackSnapAndDrag()
    {
        // Selected Bus 2 later makes LookAtScript take the second entry, bus2, which lies straight
        // ahead of the look object along +z.
        Transform bus = new GameObject("Bus").transform, bus2 = new GameObject("Bus2").transform;
        bus.position = new Vector3(3, 0, 4);
        bus2.position = new Vector3(0, 0, 10);
        Camera main = Cam("MainCamera");
        main.name = "Main Camera";
        main.gameObject.AddComponent<ViewDrag>();
        var above = Add<FollowCam>();
        var follow = Add<SmoothFollow>();
        follow.target = bus;
        follow.transform.position = new Vector3(0, 5, 0);
        var look = Add<LookAtScript>();
        look.BusCollider = new[] { bus, bus2 };
        PlayerPrefs.SetInt("Selected Bus", 2);
        var yaw = Add<Cameratest>();
        yaw.transform.localEulerAngles = new Vector3(0, 30, 0);
        var pivot = Add<Pivotrotate>();

        Host.Frame();
        // FollowCam is expected 50 above the main camera's position; after the drag below it keeps
        // that same offset over the moved camera.
        Assert.Equal(new Vector3(0, 50, -10), above.transform.position);
        // SmoothFollow takes the bus's x and z, keeps its own height of 5 and looks straight down.
        Assert.Equal(new Vector3(3, 5, 4), follow.transform.position);
        Assert.Equal(Vector3.down, follow.transform.forward);
        // From the origin to bus2 at (0, 0, 10) the direction is exactly +z, which is why Selected
        // Bus 2 gives Vector3.forward.
        Assert.Equal(Vector3.forward, look.transform.forward);
        // Cameratest starts at 30 degrees and is expected to lose 10/60 of a degree in one frame.
        Near(30 - 10 / 60f, yaw.transform.localEulerAngles.y);
        pivot.SetCameraSlightRight();
        Near(195, pivot.transform.localEulerAngles.y);

        // The drag is 96 pixels to the right, and the camera is expected 2 units to the left,
        // against the pointer.
        Press(400, 240);
        Host.MouseAt(496, 240);
        Host.Frame();
        Assert.Equal(new Vector3(-2, 0, -10), main.transform.position);
        Assert.Equal(new Vector3(-2, 50, -10), above.transform.position);
        // After three more seconds the yaw is expected to have come down to between 0.8 and 1
        // degrees.
        Host.Run(3);
        Assert.InRange(yaw.transform.localEulerAngles.y, 0.8, 1);
    }

    [Fact] // J29
    public void OrbitFollowsTheSwipeThenCoastsClampedDownToTheIdleTurn()
    {
        var orbit = Add<RotatingArround>();
        orbit.target = new GameObject("Car");
        orbit.transform.position = new Vector3(0, 0, -10);
        // Each swipe spans two frames: one with a Began touch carrying only a horizontal delta,
        // then one with no touch.
        void Swipe(float dx)
        {
            Host.SetTouches(new Touch { phase = TouchPhase.Began, deltaPosition = new Vector2(dx, 0) });
            Host.Frame();
            Host.SetTouches();
            Host.Frame();
        }
        Swipe(10);
        // For dx 10 the expected speed is 20, twice the swipe, less 10 and a further 1/60 over the
        // swipe's two frames; the angle adds one frame at 20 and one at the reduced speed.
        Near(20 * 10 / 60f + (20 - 10 - 1 / 60f) / 60, orbit.transform.eulerAngles.y);
        Near(20 - 10 - 1 / 60f, orbit.RotationSpeed);
        Host.Frame();
        // One more frame with no touch drops the speed to the idle turn of 2.
        Assert.Equal(2, orbit.RotationSpeed);
        Swipe(300);
        // A 300 swipe would double to 600, so the expected start of 500 shows the clamp applied
        // before the same reduction.
        Near(500 - 10 - 1 / 60f, orbit.RotationSpeed);
        Swipe(-1);
        // After a leftward swipe the idle turn is -2, so its sign follows the last swipe.
        Assert.Equal(-2, orbit.RotationSpeed);
    }

    [Fact] // J30
    public void ClickOnTheSwitchTogglesTheCamerasAndTheShakeDiesDown()
    {
        var cams = Add<CameraSwitch>();
        cams.hcamera = Cam("HUDCamera");
        // The switch collider sits at the origin under the HUD camera's screen centre, so clicks
        // at (400, 240) hit it and (10, 10) misses.
        cams.camSwitch = Add<BoxCollider>("camSwitch").gameObject;
        cams.insidecamera = Add<Camera>("Inside");
        cams.outsidecamera = Add<Camera>("Outside");
        bool[] Shown() => new[] { cams.insidecamera.gameObject.activeSelf, cams.outsidecamera.gameObject.activeSelf };
        // The first hit shows the outside camera, a miss changes nothing, and the next hit swaps
        // back to the inside one.
        Click(400, 240);
        Assert.Equal(new[] { false, true }, Shown());
        Click(10, 10);
        Assert.Equal(new[] { false, true }, Shown());
        Click(400, 240);
        Assert.Equal(new[] { true, false }, Shown());

        var shake = Add<CameraShake>();
        Vector3 origin = shake.transform.position = new Vector3(1, 2, 3);
        shake.Shake();
        Host.Frame();
        // One frame in, the shake has moved the object a little, but by less than 0.09.
        Assert.InRange(Vector3.Distance(origin, shake.transform.position), 1e-4, 0.09);
        // After twenty frames the position no longer changes from frame to frame and has settled
        // within 0.0051 of where it began.
        Frames(20);
        Vector3 rest = shake.transform.position;
        Host.Frame();
        Assert.Equal(rest, shake.transform.position);
        Assert.InRange(Vector3.Distance(origin, rest), 0, 0.0051);
    }

    [Fact] // J31
    public void WheelsTurnCarsSpinDustExhaustFloatVolumeAndLight()
    {
        var wheel = Add<WheelRotate>();
        var truck = Add<TRUCKWHEELROTATION>();
        truck.wheels = new[] { Add<WheelCollider>() };
        truck.tyres = new[] { new GameObject("Tyre") };
        // 60 rpm is 360 degrees a second, so 6 degrees in a 1/60 frame, which the tyre and the
        // collider-driven wheel are both expected to turn.
        Host.SetRpm(truck.wheels[0], 60);
        var byCollider = Add<WheelCollider>().gameObject.AddComponent<RotateWheelUsingWheelCollider>();
        byCollider.wheel = new GameObject("Wheel");
        Host.SetRpm(byCollider.GetComponent<WheelCollider>(), 60);
        var spin = Add<CarRotationScript>();
        var turn = Add<RotateCar>();
        // A rigidbody named Bus moving at speed 3 is expected to turn the inactive p1 dust back
        // on.
        Add<Rigidbody>("Bus").velocity = new Vector3(3, 0, 0);
        var dust = Add<CarDustParticle>();
        (dust.p1, dust.p2) = (new GameObject("p1"), new GameObject("p2"));
        dust.p1.SetActive(false);
        var exhaust = Add<ParticleSystem>().gameObject.AddComponent<exhaustScript>();
        (exhaust.engineRevs, exhaust.exhaustRate) = (2, 10);
        var boat = Add<Rigidbody>().gameObject.AddComponent<Floater>();
        boat.floatHeight = 2;
        var sound = Add<AudioSource>().gameObject.AddComponent<DistanceOfObjects>();
        (sound.target1, sound.target2) = (new GameObject("a"), new GameObject("b"));
        sound.target2.transform.position = new Vector3(0, 0, 60);
        var light = Add<Light>().gameObject.AddComponent<Lightcontrol>();
        var engines = Add<AllEngineSounds>();
        engines.engineSounds = new[] { new GameObject("e1"), new GameObject("e2") };

        Host.Frame();
        // WheelRotate is expected to turn 200 degrees a second, 200/60 in this frame.
        Near(200 / 60f, wheel.transform.localEulerAngles.x);
        Near(6, truck.tyres[0].transform.localEulerAngles.x);
        Near(6, byCollider.wheel.transform.localEulerAngles.x);
        // CarRotationScript goes back 1 degree, from 0 to 359; RotateCar turns 5 degrees a second.
        Near(359, spin.transform.eulerAngles.y);
        Near(5 / 60f, turn.transform.eulerAngles.y);
        Assert.True(dust.p1.activeSelf && dust.p2.activeSelf);
        // Emission rate 20 is engineRevs 2 times exhaustRate 10.
        Assert.Equal(20, exhaust.GetComponent<ParticleSystem>().emissionRate);
        // The floater's upward velocity is expected to grow by 9.81/60 in one frame.
        Near(9.81 / 60, boat.GetComponent<Rigidbody>().velocity.y);
        // Targets 60 apart give volume 0.6, and the light starts at 0.001.
        Near(0.6, sound.GetComponent<AudioSource>().volume);
        Near(0.001, light.GetComponent<Light>().intensity);
        engines.DisableAllSounds();
        Assert.DoesNotContain(engines.engineSounds, e => e.activeSelf);

        // With target2 moved to 151 away the source is expected to go silent, and over 16 seconds
        // the light rises to between 0.9 and 0.9011.
        sound.target2.transform.position = new Vector3(0, 0, 151);
        Host.Run(16);
        Assert.Equal(0, sound.GetComponent<AudioSource>().volume);
        Assert.InRange(light.GetComponent<Light>().intensity, 0.9, 0.9011);
    }

    [Fact] // J31
    public void DustGoesOffWhenSlowOrWhenARayMeetsWaterAndAMissLeavesIt()
    {
        // CarSpeed is read from PlayerPrefs; at 2.5 both dust systems are expected to go off.
        Add<Rigidbody>("Bus");
        var dust = Add<CarDustParticle>();
        dust.FinalTruck = new GameObject("FinalTruck");
        (dust.p1, dust.p2) = (new GameObject("p1"), new GameObject("p2"));
        PlayerPrefs.SetFloat("CarSpeed", 2.5f);
        Host.Frame();
        Assert.False(dust.p1.activeSelf || dust.p2.activeSelf);

        PlayerPrefs.SetFloat("CarSpeed", 5);
        dust.p1.SetActive(true);
        dust.p2.SetActive(true);
        // At speed 5, colliders that are not tagged Water, one below and one above, leave both
        // dust systems on.
        Add<BoxCollider>("Road").transform.position = new Vector3(0, -2, 0);
        var lake = Add<BoxCollider>("Lake");
        lake.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        Assert.True(dust.p1.activeSelf && dust.p2.activeSelf);
        // Tagging the Lake Water is the only change, and it turns both off, so the hit is judged
        // by tag.
        lake.tag = "Water";
        Host.Frame();
        Assert.False(dust.p1.activeSelf || dust.p2.activeSelf);
    }

    /// <summary>
    /// With saved 0 the key stays unset and the first bus shows in both sets, the wheel staying at
    /// z 3. Saved 2 shows index 1 and moves the extra wheel to z 1; saved 3 shows index 2 and
    /// leaves the wheel alone. Saved 7 shows the fourth bus in SelectedBus and no bus in
    /// FinalSelectedBus.
    /// </summary>
    [Theory] // J32
    [InlineData(0, 0, 0, 3)]
    [InlineData(2, 1, 1, 1)]
    [InlineData(3, 2, 2, 3)]
    [InlineData(7, 3, -1, 3)]
    public void TheSavedBusIsShownAndBusTwoMovesTheExtraWheels(int saved, int shownBus, int finalBus, float wheelZ)
    {
        if (saved > 0) PlayerPrefs.SetInt("Selected Bus", saved);
        // Every bus starts inactive, so only the component's choice can turn one on.
        GameObject[] Hidden(int n) => Enumerable.Range(1, n).Select(i => { var g = new GameObject("Bus" + i); g.SetActive(false); return g; }).ToArray();
        GameObject[] a = Hidden(4), f = Hidden(3);
        var shown = Add<SelectedBus>();
        (shown.Bus1, shown.Bus2, shown.Bus3, shown.Bus4) = (a[0], a[1], a[2], a[3]);
        var final = Add<FinalSelectedBus>();
        (final.Bus1, final.Bus2, final.Bus3) = (f[0], f[1], f[2]);
        var wheel = new GameObject("Wheel");
        wheel.transform.localPosition = new Vector3(1, 2, 3);
        final.ExtraWheels = new[] { wheel };
        Host.Frame();
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == shownBus), a.Select(g => g.activeSelf));
        Assert.Equal(Enumerable.Range(0, 3).Select(i => i == finalBus), f.Select(g => g.activeSelf));
        Assert.Equal(new Vector3(1, 2, wheelZ), wheel.transform.localPosition);
    }

    [Fact] // J33
    public void UiAnimationsStartLoopTypeColourAndAnswerTheBucket()
    {
        // NextAnim gets no references, so the objects named MainMenu, Left and ScrollSound are
        // what its three calls are expected to reach.
        var menu = Add<MainMenuScript>("MainMenu");
        menu.PlayButton = Add<Animator>("Play").gameObject;
        var next = Add<NextAnim>();
        var left = Add<Animator>("Left");
        var scroll = Add<AudioSource>("ScrollSound");
        next.PlayAnim();
        next.rightleftbuttonanim();
        next.PlayScrollSound();
        Assert.True(menu.PlayButton.GetComponent<Animator>().GetBool("start") && left.GetBool("start") && scroll.isPlaying);

        var down = Add<Animation>("down");
        // Each clip is given length 1 so the looping components have a clip to play; both are
        // expected to be playing after one frame.
        down["downBtnAnim"].length = 1;
        down.gameObject.AddComponent<KeepBtnAnimPlay>();
        var unload = Add<Animation>("UnLoad");
        unload["unloadAnim"].length = 1;
        unload.gameObject.AddComponent<keepAnimPlay>();
        var typing = Add<AudioSource>().gameObject.AddComponent<TextAnimation>();
        (typing.arr, typing.MyText) = ("Go", Add<Text>());
        var colour = Add<Image>().gameObject.AddComponent<UI_SetColor>();
        colour.Colors = new List<Color> { Color.white, Color.red };
        var male = Add<Animator>().gameObject.AddComponent<MaleAnim>();
        Host.Frame();
        Assert.True(down.isPlaying && unload.isPlaying);
        Assert.Equal("G", typing.MyText.text);
        Host.Run(0.2f);
        Assert.Equal("Go", typing.MyText.text);
        var voice = typing.GetComponent<AudioSource>();
        Assert.True(voice.isPlaying && voice.volume == 0.1f);
        // SetColor takes an index into Colors, and 1 is red.
        colour.SetColor(1);
        Assert.Equal(Color.red, colour.GetComponent<Image>().color);
        Assert.True(male.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("0"));

        Animation upAnim = Add<Animation>("up"), leftAnim = Add<RectTransform>("left").gameObject.AddComponent<Animation>();
        // upAnim starts disabled so that enabling it can be seen.
        upAnim.enabled = false;
        var zone = Add<enableUpBtn>();
        (zone.upBtn, zone.leftBtn) = (upAnim.gameObject, leftAnim.gameObject);
        // Trigger messages are sent directly, and a collider without the Bucket tag changes
        // nothing.
        zone.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rock"));
        Assert.False(upAnim.enabled);
        var bucket = Add<BoxCollider>("Bucket");
        bucket.tag = "Bucket";
        zone.SendMessage("OnTriggerEnter", bucket);
        // A Bucket enables the up animation, disables the left one and shrinks the left object to
        // 0.7.
        Assert.True(upAnim.enabled && !leftAnim.enabled);
        Assert.Equal(Vector3.one * 0.7f, leftAnim.transform.localScale);
    }

    [Fact] // J33
    public void ArrowAndUnloadSpriteClipsFollowTheLevelAndTag()
    {
        Animation Looping(string name, string tag, string clip)
        {
            // The clip is given length 1 before keepAnimPlay is added, so the component has
            // something to play.
            var a = Add<Animation>(name);
            a.tag = tag;
            a[clip].length = 1;
            a.gameObject.AddComponent<keepAnimPlay>();
            return a;
        }
        Animation[] shown = null;
        // Ten scenes, Level0 to Level9, share one builder, so shown holds the objects of whichever
        // scene was loaded last.
        for (int i = 0; i < 10; i++)
            Host.AddScene("Level" + i, () => shown = new[] { Looping("arrow", "Arrow1", "directionArrowAnim2"),
                Looping("arrow", "Arrow2", "directionArrowAnim5"), Looping("Sprite", "Untagged", "unLoadSpriteAnim2") });
        // At build index 8 the two arrows play and the unload sprite does not; at 9 it is the
        // other way round.
        Application.LoadLevel(8);
        Host.Frame();
        Assert.Equal(new[] { true, true, false }, shown.Select(a => a.isPlaying));
        Application.LoadLevel(9);
        Host.Frame();
        Assert.Equal(new[] { false, false, true }, shown.Select(a => a.isPlaying));
    }

    [Fact] // J34
    public void SpriteButtonsSwapSpritesAndRaiseTheirEvents()
    {
        Cam("HUDCamera");
        Cam("MainCamera");
        // Both sprites share one 100 by 100 rect, so swapping them keeps the object's size.
        Sprite up = new Sprite { rect = new Rect(0, 0, 100, 100) }, down = new Sprite { rect = up.rect };
        var button = Add<SpriteRenderer>("Button");
        button.gameObject.AddComponent<BoxCollider>();
        var dialog = button.gameObject.AddComponent<DialogButton>();
        (dialog.texture1, dialog.texture2, dialog.hasTexture) = (up, down, true);
        var events = new List<string>();
        dialog.TouchDown_Click_Event += g => events.Add("down " + g.name);
        dialog.TouchUp_Click_Event += g => events.Add("up " + g.name);
        var menu = Add<SpriteRenderer>("Mainmenu");
        menu.transform.position = new Vector3(4, 0, 0);
        var dialogues = menu.gameObject.AddComponent<Dailogesbutton>();
        (dialogues.texture1, dialogues.texture2, menu.sprite) = (up, down, up);
        Add<check>();
        var change = Add<SpriteRenderer>();
        change.transform.position = new Vector3(-4, 0, 0);
        var changer = change.gameObject.AddComponent<buttonChange>();
        (changer.btnSelect, changer.btnOrignal, change.sprite) = (down, up, up);

        // The screen centre hits the DialogButton at the origin: it shows texture2 while held and
        // texture1 after release, raising down and then up with its own object.
        Press(400, 240);
        Assert.Same(down, button.sprite);
        Release();
        Assert.Same(up, button.sprite);
        Assert.Equal(new[] { "down Button", "up Button" }, events);
        // 592 and 208 are 192 pixels off centre and reach the objects at x 4 and -4, so one unit
        // is 48 pixels.
        Press(592, 240);
        Assert.Same(down, menu.sprite);
        Release();
        Assert.Same(up, menu.sprite);
        // A works line is expected in the log by the time the menu button is released.
        Assert.Contains("works", Host.Logs);
        Press(208, 240);
        Assert.Same(down, change.sprite);
        Release();
        Assert.Same(up, change.sprite);
    }

    [Fact] // J34
    public void TouchNeedsTheButtonTagAndDisabledButtonsRaiseNothing()
    {
        // On 960 by 640 the centre is (480, 320), and the object at x 4 sits 256 pixels to the
        // right, at 736.
        Host.SetScreen(960, 640);
        Cam("HUDCamera");
        var one = Add<BoxCollider>("One").gameObject.AddComponent<DialogButton>();
        var two = Add<BoxCollider>("Two").gameObject.AddComponent<DialogButton2>();
        two.transform.position = new Vector3(4, 0, 0);
        var events = new List<string>();
        one.TouchDown_Click_Event += g => events.Add("down One");
        one.TouchUp_Click_Event += g => events.Add("up One");
        two.TouchDown_Click_Event += g => events.Add("down Two");
        two.TouchUp_Click_Event += g => events.Add("up Two");
        foreach (var b in new[] { one.gameObject, two.gameObject }) b.AddComponent<SpriteRenderer>();
        // Tap is a Began touch at x, then an Ended touch, then no touches, each Finger taking one
        // frame.
        void Tap(float x) { Finger(x, 320, TouchPhase.Began); Finger(0, 0, TouchPhase.Ended); Host.SetTouches(); }

        // Untagged One ignores the first Android touch; tagged Button it raises its pair; after
        // SetDisable(true) it raises nothing, by touch or by click.
        Host.SetPlatform(RuntimePlatform.Android);
        Tap(480);
        one.tag = "Button";
        Tap(480);
        one.SetDisable(true);
        Tap(480);
        // Two's pair is raised while the platform is IPhonePlayer, and the Linux click after its
        // SetDisable(true) adds nothing.
        Host.SetPlatform(RuntimePlatform.IPhonePlayer);
        Tap(736);
        Click(480, 320);
        Click(736, 320);
        Host.SetPlatform(RuntimePlatform.LinuxPlayer);
        Click(480, 320);
        two.SetDisable(true);
        Click(736, 320);
        Assert.Equal(new[] { "down One", "up One", "down Two", "up Two" }, events);
    }

    [Fact] // J35
    public void ScreenScalingFitsInsetsBackgroundsAndButtonsOnTheAxesChosen()
    {
        // At 1280 by 720, x scales by 1.6 and y by 1.5 against an 800 by 480 base, so 400 becomes
        // 640 and 240 becomes 360.
        Host.SetScreen(1280, 720);
        Near(640, UtilsGame.getX(400));
        Near(360, UtilsGame.percY(240));
        var inset = Add<GUITexture>();
        inset.pixelInset = new Rect(10, 20, 100, 50);
        inset.gameObject.AddComponent<MultiresolutionObject>();
        var bg = Add<GUITexture>();
        bg.tag = "bg1";
        Add<CarSelectionSceneMultiresolution>();
        T Placed<T>() where T : Component
        {
            var b = Add<SpriteRenderer>().gameObject.AddComponent<T>();
            b.transform.localScale = new Vector3(1, 2, 1);
            b.transform.position = new Vector3(3, 0, 0);
            return b;
        }
        DialogButton Button(bool x, bool y, bool scale = true, bool position = true)
        {
            var b = Placed<DialogButton>();
            (b.multiResX, b.multiResY, b.MultiresScale, b.MultiresPosition, b.cam) = (x, y, scale, position, Add<Camera>());
            return b;
        }
        var two = Placed<DialogButton2>();
        two.cam = Add<Camera>();
        var buttons = new MonoBehaviour[] { Button(true, true), Button(true, false), Button(false, true, true, false), Button(false, false), Button(true, true, false), two };

        Host.Frame();
        // The inset (10, 20, 100, 50) has its x and width scaled by 1.6 and its y and height by
        // 1.5.
        Assert.Equal("(x:16.00, y:30.00, width:160.00, height:75.00)", inset.pixelInset.ToString());
        // The bg1 texture is expected to cover the whole screen, centred on the origin.
        Assert.Equal(new Rect(-640, -360, 1280, 720), bg.pixelInset);
        // k = 640/960 × 1280/720 ≈ 0.667 × 1.778 ≈ 1.185.
        float k = 640f / 960 * 1280 / 720;
        // Each tuple gives scale x, scale y and position x, starting from scale (1, 2) and x 3.
        // Both axes give (k, 2k, 3k), x alone gives (k, k, 3k), MultiresPosition off keeps x at 3
        // with scale (2k, 2k), and no axis or MultiresScale off keeps the scale; DialogButton2
        // scales only x.
        var expected = new[] { (k, 2 * k, 3 * k), (k, k, 3 * k), (2 * k, 2 * k, 3f), (1f, 2f, 3 * k), (1f, 2f, 3 * k), (k, 2f, 3 * k) };
        for (int i = 0; i < 6; i++)
        {
            Near(expected[i].Item1, buttons[i].transform.localScale.x);
            Near(expected[i].Item2, buttons[i].transform.localScale.y);
            Near(expected[i].Item3, buttons[i].transform.localPosition.x);
        }
    }
}
