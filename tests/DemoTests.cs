/*
 * Runs the demo, path and helper scripts on hand-built objects and checks where things move, what
 * the GUI draws and what is logged. At makes ground-level waypoints, and Click presses the mouse
 * at a GUI-space point for one frame. ExampleScene registers a scene whose one object carries the
 * example scripts, and the tests then step the host by frames or seconds.
 */
using System.Linq;
using Holoville.HOTween.Path;
using SWS;
using UnitySampleAssets.Characters.ThirdPerson;
using UnitySampleAssets.SceneUtils;
using UnityEngine;
using Xunit;

public class DemoTests : GameTest
{
    static Transform At(float x, float z)
    {
        // Each waypoint is a new object at y 0, so movement along a path shows in x and z only.
        var t = new GameObject("Point").transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }

    // A press at (x, y) in GUI coordinates (y down), then the frame that sees it.
    static void Click(float x, float y)
    {
        // GUI y runs down and screen y runs up, so y is flipped: (750, 35) on a 480-high screen
        // becomes (750, 445). No release follows the press.
        Host.MouseAt(x, Screen.height - y);
        Host.MouseDown();
        Host.Frame();
    }

    [Fact] // J45
    public void CameraInputDemoWaitsWithItsInfoBoxUntilUpThenMovesAlongThePath()
    {
        var cam = new GameObject("Camera");
        cam.AddComponent<splineMove>().waypoints = new[] { At(0, 0), At(10, 0) };
        cam.AddComponent<CameraInputDemo>();
        // Nothing moves for the first second and the info box shows, because the demo waits for
        // the up key.
        Host.Run(1);
        Assert.Equal(0, cam.transform.position.x);
        Assert.Contains("Welcome to this customized input example", Host.GuiTexts);
        Host.PressKey(KeyCode.UpArrow);
        // After 1 s the camera is halfway along the 10-unit path, and the info box is gone.
        Host.Run(1);
        Assert.Equal(5, cam.transform.position.x, 1);
        Assert.Empty(Host.GuiTexts);
    }

    [Fact] // J45
    public void PathInputDemoMovesByArrowKeysFacingAheadAndStopsAtTheEnd()
    {
        var g = new GameObject("Teapot");
        var animator = g.AddComponent<Animator>();
        var move = g.AddComponent<minimalMove>();
        move.waypoints = new[] { At(0, 0), At(10, 0) };
        move.orientToPath = minimalMove.OrientToPathType.to3D;
        g.AddComponent<PathInputDemo>();
        Host.Frame();
        // While held down, the right arrow moves the teapot 1 unit a second facing +x, with Speed
        // at 5 on the animator.
        Host.PressKey(KeyCode.RightArrow, true);
        Host.Run(1);
        Assert.Equal(1, g.transform.position.x, 2);
        Assert.Equal(1, g.transform.forward.x, 2);
        Assert.Equal(5f, animator.parameters["Speed"]);
        // After 10 s more, the teapot stops at the last waypoint, x 10, and Speed drops to 0.
        Host.Run(10);
        Assert.Equal(10, g.transform.position.x, 2);
        Assert.Equal(0f, animator.parameters["Speed"]);
        Host.ReleaseKey(KeyCode.RightArrow);
        // The left arrow reverses the motion: 1 unit back in a second, facing -x.
        Host.PressKey(KeyCode.LeftArrow, true);
        Host.Run(1);
        Assert.Equal(9, g.transform.position.x, 2);
        Assert.Equal(-1, g.transform.forward.x, 2);
    }

    [Fact] // J45
    public void MessageReceiverSendsTheNavMoveToATargetAndBackToItsPath()
    {
        var g = new GameObject("Cube");
        var agent = g.AddComponent<NavMeshAgent>();
        var move = g.AddComponent<navMove>();
        move.waypoints = new[] { At(0, -10) };
        g.AddComponent<MessageReceiver>();
        Transform target = At(8, 0);
        var sign = new GameObject("Sign");
        sign.SetActive(false);
        // The nav move starts on its path before the messages turn it aside.
        move.StartMove();
        Host.Frame();
        g.SendMessage("PrintText", "hello");
        g.SendMessage("RotateSprite", 30f);
        g.SendMessage("SetDestination", target.gameObject);
        g.SendMessage("ActivateForTime", sign);
        Host.Run(1);
        Assert.Contains("hello", Host.Logs);
        Assert.Equal(30, g.transform.eulerAngles.y, 3);
        // After 1 s the agent is halfway to the target at x 8, at x 4, and the sign is shown.
        Assert.Equal(4, g.transform.position.x, 1);
        Assert.True(sign.activeSelf);
        // By 7 s the sign is off again, and the agent, at speed 1.5, stands 1.3 to 1.5 from the
        // target.
        Host.Run(6);
        Assert.False(sign.activeSelf);
        Assert.Equal(1.5f, agent.speed);
        Assert.InRange(Vector3.Distance(g.transform.position, target.position), 1.3f, 1.5f);
    }

    [Fact] // J45
    public void PathIndicatorEmitsAParticleEveryFifthOfASecondTurnedWithIt()
    {
        var g = new GameObject("Indicator");
        // The indicator is turned 90° about y, which the particles take as a start rotation of π /
        // 2.
        g.transform.eulerAngles = new Vector3(0, 90, 0);
        var particles = new GameObject("Particles").AddComponent<ParticleSystem>();
        particles.transform.parent = g.transform;
        g.AddComponent<PathIndicator>();
        // Five emissions in 0.9 s means one at the start and one every 0.2 s after.
        Host.Run(0.9f);
        Assert.Equal(5, particles.emitted);
        Assert.Equal(Mathf.PI / 2, particles.startRotation, 3);
    }

    [Fact] // J46
    public void TweenDemosMoveTheCubeAlongItsPathIn2sAndTurnThePropEndlessly()
    {
        var cube = new GameObject("Cube");
        // The path runs ten units along x, then ten along z, in 2 s.
        cube.AddComponent<HOPath>().points = new[] { Vector3.zero, new Vector3(10, 0, 0), new Vector3(10, 0, 10) };
        new GameObject("Brain").AddComponent<HOPathDemoBrain>().CubeTrans1 = cube.transform;
        var prop = new GameObject("Prop").AddComponent<RotationHelper>();
        prop.duration = 1;
        prop.rotation = 20;
        // After 1 s the cube is near the corner facing +x; by 2.5 s it is at z 10 facing +z.
        Host.Run(1);
        Assert.InRange(cube.transform.position.x, 9.5f, 10);
        Assert.True(cube.transform.forward.x > 0.9f);
        Host.Run(1.5f);
        Assert.Equal(10, cube.transform.position.z, 3);
        Assert.Equal(1, cube.transform.forward.z, 2);
        // The prop turns 20° a second about x, so 2.5 s gives 50°.
        Assert.Equal(50, prop.transform.eulerAngles.x, 0);
    }

    [Fact] // J47
    public void ACharacterWalksToTheTargetPlacedWithTheMouse()
    {
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        // The camera looks straight down from y 10; the test takes 48 pixels a unit, with the
        // screen centre above the origin.
        cam.transform.position = new Vector3(0, 10, 0);
        cam.transform.eulerAngles = new Vector3(90, 0, 0);
        new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        var character = new GameObject("Character");
        character.AddComponent<AICharacterControl>();
        var target = new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
        target.setTargetOn = character;
        Host.Frame();
        Click(400 + 4 * 48, 240); // 48 px a unit: 4 units right of the camera
        // The target lands 4 units to the right, at height 2.
        Assert.Equal(new Vector3(4, 2, 0), target.transform.position);
        Host.Run(3);
        // In 3 s the character reaches x 4 facing +x.
        Assert.Equal(4, character.transform.position.x, 3);
        Assert.Equal(1, character.transform.forward.x, 3);
        target.transform.position += new Vector3(0.5f, 0, 0); // within the tolerance: no new path
        Host.Run(1);
        Assert.Equal(4, character.transform.position.x, 3);
    }

    static void ExampleScene(string name, bool examples = false) => Host.AddScene(name, () =>
    {
        // Each scene has one object named after it, whose Example text names the scene.
        var g = new GameObject(name);
        g.AddComponent<Example>().Text = "In " + name;
        if (examples) g.AddComponent<Examples>();
    });

    [Fact] // J48
    public void ExamplesSkipsItsOwnSceneAndNextWrapsAround()
    {
        ExampleScene("_Examples", true);
        ExampleScene("A");
        ExampleScene("B");
        // Scene 0 is _Examples, which skips itself and moves on to A.
        Application.LoadLevel(0);
        Frames(2);
        Assert.Equal("A", Application.loadedLevelName);
        // Next at (750, 35) goes from A to B; from B it wraps to A, passing over scene 0.
        Click(750, 35);
        Host.Frame();
        Assert.Equal("B", Application.loadedLevelName);
        Click(750, 35);
        Frames(2);
        Assert.Equal("A", Application.loadedLevelName);
        Assert.Equal(new[] { "Next >>", "In A" }, Host.GuiTexts);
    }

    [Fact] // J48
    public void ShowcaseGuiWrapsBackAndForwardAndSwitchesTheFloorTilesOn()
    {
        // Eight scenes, each with a hidden tile under Floor_Tile that ShowcaseGUI is expected to
        // switch on.
        for (int i = 0; i < 8; i++)
            Host.AddScene("S" + i, () =>
            {
                var tile = new GameObject("Tile");
                tile.transform.parent = new GameObject("Floor_Tile").transform;
                tile.SetActive(false);
                new GameObject("GUI").AddComponent<ShowcaseGUI>();
            });
        Application.LoadLevel(0);
        Frames(2);
        Assert.NotNull(GameObject.Find("Tile"));
        // Back at (685, 30) from the first scene wraps to the eighth, shown as 8 / 8; forward at
        // (775, 30) then wraps to the first.
        Click(685, 30);
        Frames(2);
        Assert.Equal(7, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Tile"));
        Assert.Single(Host.GuiTexts, t => t == "Scene:\n8 / 8");
        Click(775, 30);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact] // J49
    public void TestScreenButtonsReachAdsBillingUnpaidAndSignInFailed()
    {
        new GameObject("Example").AddComponent<exampleScript>();
        Host.Frame();
        // Eight clicks: two columns at x 85 and 245, with four rows each.
        foreach (float x in new[] { 85f, 245f })
            foreach (float y in new[] { 180f, 280f, 380f, 460f }) Click(x, y);
        // Six ad calls are expected, in click order.
        Assert.Equal(new[] { "banner", "exit ad", "rewarded video", "screen MainMenu", "ad 3", "hide banner" }, ConsoliAds.Asked);
        Assert.Contains("Rewarded Video Ad Shown...", Host.Logs);
        Assert.Contains("Purchase Cancelled with SKU::com.pelderix.police.sniper.prison.gaurd.removeads", Host.Logs);
        Assert.Contains("Google Game Center SIgned in FAIL Client.", Host.Logs);
        Assert.Equal("YOUR_LEADERBOARD_ID", GooglePlayCenterWrapper.LeaderboardShown);
    }

    [Fact] // J50
    public void GameManagerActivatesTheNumberedLevelAndTakesItsTime()
    {
        var levels = new[] { new GameObject("L1"), new GameObject("L2"), new GameObject("L3") };
        var manager = new GameObject("GameManager").AddComponent<GameManagerScript>();
        manager.levels = levels;
        // levelNumber counts from 1, so 2 activates the second level and takes its time of 90.
        manager.levelNumber = 2;
        manager.levelTimings = new[] { 60, 90, 120 };
        Host.Frame();
        Assert.Equal(new[] { false, true, false }, levels.Select(l => l.activeSelf));
        Assert.Contains("level time at start 90", Host.Logs);
    }

    [Fact] // J51
    public void CollisionLoggersLogBothPartsOfAContact()
    {
        var bus = new GameObject("Bus") { tag = "Collider" };
        var collider = bus.AddComponent<BoxCollider>();
        bus.AddComponent<CollisionDetection>();
        bus.AddComponent<colliderTesting>();
        Host.Frame();
        var hit = Host.Collision(collider, new GameObject("Wall") { tag = "Wall" }.AddComponent<BoxCollider>());
        // Enter, stay and exit messages are each sent with the same contact.
        foreach (string m in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" }) bus.SendMessage(m, hit);
        Assert.Equal(new[] { "Bus     Collider     Wall    Wall", "Testing : Wall", "Exit Stay" }, Host.Logs);
    }

    [Fact] // J52
    public void AppInstanceIsShared()
    {
        // Two calls give the same object.
        Assert.NotNull(AppInstance.sharedInstance());
        Assert.Same(AppInstance.sharedInstance(), AppInstance.sharedInstance());
    }
}
