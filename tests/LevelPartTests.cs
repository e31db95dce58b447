/*
 * Drives the Gameplay scene in career mode through a test host and checks each level component.
 * Each component is built from bare GameObjects, its public fields are wired by hand, and it is
 * fed trigger or collision messages with SendMessage. Play must run first in every test, because
 * it stores the level controller and the bus that Stay, SpeedAndLeaveReset and FailsAfter read.
 * Time moves only through Host.Frame and Host.Run, so most timing checks come in pairs: one just
 * before the expected moment and one just after it. Zone builds a trigger, and Bar builds an empty
 * fill image for the zone to fill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The zones, hazards and props of a bus-game level, built on the Gameplay scene.</summary>
public class LevelPartTests : GameTest
{
    /// <summary>
    /// Level controller found by Play; it stays null until Play runs, so FailsAfter and most
    /// assertions need Play first.
    /// </summary>
    GameplayScript level;
    /// <summary>
    /// The scene's bus, taken by name after OK is tapped; Stay and SpeedAndLeaveReset send it as
    /// the entering collider.
    /// </summary>
    GameObject bus;

    // Career level 1 of the Gameplay scene, at build index `index` (scenes added before it), started with OK.
    void Play(int index = 4)
    {
        // Padding scenes are added before Gameplay starts; e.g. index 6 adds Pad4 and Pad5, and
        // the default 4 adds none.
        for (int i = 4; i < index; i++) Host.AddScene("Pad" + i, () => { });
        // Mode 1 is the value the Career button stores, as MenuTests checks; it has to be stored
        // before the scene starts.
        PlayerPrefs.SetInt("Mode", 1);
        StartBusGame("Gameplay");
        // The bus stays frozen until OK is tapped, as the last test in this class shows, so every
        // level test starts past that dialog.
        Tap("OK");
        level = Object.FindObjectOfType<GameplayScript>();
        bus = Find("Bus1");
    }

    /// <summary>
    /// The object is parented before SetActive, so an object created inactive is already under its
    /// parent; tests use inactive ones for things they expect the component to show.
    /// </summary>
    static GameObject New(string name, bool active = true, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Active object carrying one new component; the name matters where the tested code finds
    /// objects by name, as the tests below expect for names like Colliding or Escavator.
    /// </summary>
    static T Add<T>(string name) where T : Component => New(name).AddComponent<T>();
    /// <summary>
    /// Starts empty, so any fill a test reads was put there by the zone under test.
    /// </summary>
    static Image Bar()
    {
        var bar = Add<Image>("Bar");
        bar.fillAmount = 0;
        return bar;
    }

    /// <summary>
    /// Solid, non-trigger collider whose tag equals its name, for components that react to the
    /// other body's tag, such as hurdle, Car or Joint.
    /// </summary>
    static GameObject Body(string tag)
    {
        GameObject g = New(tag);
        g.tag = tag;
        g.AddComponent<BoxCollider>();
        return g;
    }

    /// <summary>
    /// A renderer and a trigger BoxCollider go with the component, so tests can check that a used
    /// zone hides its renderer or turns off its collider.
    /// </summary>
    static T Zone<T>(string name) where T : Component
    {
        GameObject g = New(name);
        g.AddComponent<MeshRenderer>();
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Inactive object whose Take 001 animation state gets the given length, so code that reads
    /// that clip's length sees that many seconds.
    /// </summary>
    static GameObject Clip(string name, float length)
    {
        GameObject g = New(name, false);
        g.AddComponent<Animation>()["Take 001"].length = length;
        return g;
    }

    /// <summary>
    /// Passes the other object's Collider, as the engine does for trigger messages; GetComponent
    /// gives null if the object has no collider.
    /// </summary>
    static void Send(Component to, string message, GameObject other) => to.SendMessage(message, other.GetComponent<Collider>());

    // Physics while the bus stays in the zone: OnTriggerStay each frame, as long as the zone's collider is on.
    void Stay(Component zone, float seconds)
    {
        // Steps at 60 frames a second, so 0.5 seconds is about 30 frames with one stay message
        // before each frame.
        for (float t = 0; t < seconds; t += 1f / 60)
        {
            // Stays stop once the zone turns its own collider off, as the engine would stop
            // reporting them, so a zone that finishes mid-loop is not driven again.
            if (zone.GetComponent<Collider>().enabled) Send(zone, "OnTriggerStay", bus);
            Host.Frame();
        }
    }

    // The bus enters the zone: speeding, then leaving, empties the bar; it ends back inside and still.
    void SpeedAndLeaveReset(Component zone, Image bar)
    {
        var body = bus.GetComponent<Rigidbody>();
        // One frame lets the new zone run before the bus enters.
        Host.Frame();
        Send(zone, "OnTriggerEnter", bus);
        Host.Run(1);
        // About 0.3 after one second, so a full bar takes a little over three seconds; callers
        // time completion against this.
        Assert.InRange(bar.fillAmount, 0.25f, 0.35f);
        // Moving at 5 along z inside the zone must empty the bar within one frame.
        body.velocity = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.Equal(0, bar.fillAmount);
        body.velocity = Vector3.zero;
        Host.Run(1);
        // A second of standing still refills some of the bar; leaving must empty it again.
        Send(zone, "OnTriggerExit", bus);
        Host.Frame();
        Assert.Equal(0, bar.fillAmount);
        // Ends with the bus inside and still, so callers time a full fill from this entry.
        Send(zone, "OnTriggerEnter", bus);
    }

    // The fail dialog shows `seconds` later, not before.
    void FailsAfter(float seconds)
    {
        // Hidden first so a dialog left over from an earlier step cannot pass the check.
        level.LevelFailDialog.SetActive(false);
        // Brackets the delay by 0.1 s on each side: for 2 s, the dialog is still hidden at 1.9 s
        // and shown by 2.1 s.
        Host.Run(seconds - 0.1f);
        Assert.False(level.LevelFailDialog.activeSelf);
        Host.Run(0.2f);
        Assert.True(level.LevelFailDialog.activeSelf);
    }

    [Fact] // J15
    public void ParkingZoneCompletesTheLevelOnceWhenTheBusStandsStill()
    {
        Play();
        var zone = Object.FindObjectOfType<ParkingScript>();
        // The bar was emptied by speeding and leaving, so the zone's timing restarts at the final
        // entry.
        SpeedAndLeaveReset(zone, zone.parkingfill);
        // Three seconds after the entry the bar is not yet full; half a second later the level is
        // complete.
        Host.Run(3);
        Assert.False(level.isGameComplete);
        Host.Run(0.5f);
        Assert.True(level.LevelCompleteDialog.activeSelf);
        // A destroyed Unity object compares as false, so this passes once the zone has removed
        // itself.
        Assert.False(zone);
        // One more second gives time for a second award to show; XP stays at 500.
        Host.Run(1);
        Assert.Equal(500, Int("XP"));
    }

    [Fact] // J16
    public void TouristsBoardThroughTheCheckInAndTheBusResumes()
    {
        Play();
        // The stand is driven here with the bus tagged Car.
        bus.tag = "Car";
        var stand = Zone<PickUpScript>("Stand");
        GameObject sign = New("Sign", true, stand.gameObject);
        (stand.speed, stand.rgCar, stand.MainCamera, stand.GameplayHandler) = (1, level.buses, level.MainCamera, level);
        (stand.Animatedcamera, stand.DummyPessengers) = (new[] { New("PickUpCamera", false) }, new[] { New("Seated") });
        (stand.Parking, stand.Destination, stand.pickUpSound) = (Bar().gameObject, New("Destination", false), New("Sound", false));
        // The list order matters: index 0 is checked as the first to board and index 1 as the
        // last.
        stand.Tourists = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            GameObject t = New("Tourist");
            t.AddComponent<Animator>();
            // The collider starts off; the stand turns it on when the tourist starts walking, as
            // asserted below.
            t.AddComponent<BoxCollider>().enabled = false;
            // Each tourist holds the stand it belongs to.
            t.AddComponent<childScript>().pickUpStands = new[] { stand };
            stand.Tourists.Add(t);
        }
        // The check-in trigger rides on the bus as a child, so tourists reach it wherever the bus
        // stopped.
        var checkIn = New("CheckIn", true, bus).AddComponent<CheckInColliderScript>();
        stand.checkInColliderScriptHandler = new[] { checkIn };
        // At speed 1, half a second of stays fills the bar to about half, so a full fill takes
        // about one second.
        Stay(stand, 0.5f);
        Assert.InRange(stand.Parking.GetComponent<Image>().fillAmount, 0.4f, 0.6f);
        // Leaving empties the bar at once, with no frame in between.
        Send(stand, "OnTriggerExit", bus);
        Assert.Equal(0, stand.Parking.GetComponent<Image>().fillAmount);

        // 1.1 s is past a full fill, so boarding starts inside this loop and the stand turns its
        // collider off.
        Stay(stand, 1.1f);
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic && stand.Animatedcamera[0].activeSelf);
        Assert.False(level.MainCamera.activeSelf || sign.activeSelf || stand.GetComponent<BoxCollider>().enabled);
        // The check-in expects as many arrivals as there are tourists.
        Assert.Equal(2, checkIn.count);
        GameObject first = stand.Tourists[0], last = stand.Tourists[1];
        Assert.True(first.GetComponent<Animator>().GetBool("walk") && first.GetComponent<BoxCollider>().enabled);
        // After the first arrival boarding is not over, so the destination and main camera stay
        // off.
        Send(checkIn, "OnTriggerEnter", first);
        Assert.False(first.activeSelf || stand.Destination.activeSelf || level.MainCamera.activeSelf);
        // The last arrival ends boarding and gives control back.
        Send(checkIn, "OnTriggerEnter", last);
        Assert.False(last.activeSelf || bus.GetComponent<Rigidbody>().isKinematic || stand.Animatedcamera[0].activeSelf);
        Assert.True(stand.Destination.activeSelf && level.MainCamera.activeSelf && stand.pickUpSound.activeSelf && level.TimeBar.activeSelf);
    }

    [Fact] // J17
    public void TouristsWalkOffAtTheDropAndTheLevelCompletes4sLater()
    {
        Play();
        bus.tag = "Car";
        var drop = Zone<TouristDropScript>("Drop");
        (drop.Parking, drop.rbBus, drop.gamePlayHandler) = (Bar().gameObject, level.buses, level);
        (drop.DropCameraAnim, drop.DummyPessenger) = (new[] { New("DropCamera", false) }, new[] { New("Seated") });
        drop.Tourists = new List<GameObject>();
        // One seat per tourist, each a child of the bus at x = 0, 1 and 2 and one unit up, so each
        // seat has a distinct world position.
        var seats = new GameObject[3][];
        for (int i = 0; i < 3; i++)
        {
            seats[i] = new[] { New("Seat", true, bus) };
            seats[i][0].transform.localPosition = new Vector3(i, 1, 0);
            drop.Tourists.Add(New("Tourist", false));
            drop.Tourists[i].AddComponent<Animator>();
        }
        (drop.Tourist, drop.Tourist1, drop.Tourist2) = (drop.Tourists[0], drop.Tourists[1], drop.Tourists[2]);
        (drop.Pessenger1, drop.Pessenger2, drop.Pessenger3) = (seats[0], seats[1], seats[2]);
        // The drop zone fills at the same rate as the stand: about half a bar after 0.5 s.
        Stay(drop, 0.5f);
        Assert.InRange(drop.Parking.GetComponent<Image>().fillAmount, 0.4f, 0.6f);
        Send(drop, "OnTriggerExit", bus);
        Assert.Equal(0, drop.Parking.GetComponent<Image>().fillAmount);

        // 1.1 s of stays fills the bar and starts the drop.
        Stay(drop, 1.1f);
        // The third tourist is placed at the third seat's world position; only this one is
        // checked.
        Assert.Equal(seats[2][0].transform.position, drop.Tourist2.transform.position);
        Assert.True(drop.Tourist2.activeSelf && drop.Tourist2.GetComponent<Animator>().GetBool("walk"));
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic && drop.DropCameraAnim[0].activeSelf);
        Assert.False(drop.DummyPessenger[0].activeSelf || drop.Parking.activeSelf || drop.GetComponent<BoxCollider>().enabled);
        // 3.8 s later the level is still running and by 4.1 s it is complete, so completion comes
        // about 4 s after the drop starts.
        Host.Run(3.8f);
        Assert.False(level.isGameComplete);
        Host.Run(0.3f);
        Assert.True(level.LevelCompleteDialog.activeSelf);
        Assert.Equal(500, Int("XP"));
    }

    [Fact] // J18
    public void TaxiPicksThePassengerAndTheArrowPointsAtTheDrop()
    {
        Play();
        bus.tag = "Car";
        var zone = Zone<PassengerPicking>("Pickup");
        (zone.parkingfill, zone.PlayerTaxi, zone.MainCamera) = (Bar(), New("Taxi", true, bus), level.MainCamera);
        (zone.FakeCar, zone.Passenger, zone.PassengerPickingCamera) = (Clip("FakeCar", 2), Clip("Passenger", 5), New("PickCamera", false));
        // The drop point lies 50 units along x from the arrow at the same z, so an arrow facing it
        // must point along +x.
        zone.DropPosition = New("DropPosition", false);
        zone.DropPosition.transform.position = new Vector3(50, 0, 10);
        var arrow = Add<ArrowScript>("arrowP");
        arrow.transform.position = new Vector3(0, 0, 10);
        (arrow.target, zone.arrow) = (zone.transform, arrow.gameObject);
        // The arrow starts aimed at the pickup zone; the pickup must retarget it.
        SpeedAndLeaveReset(zone, zone.parkingfill);
        // 3.5 s after the entry the bar is full and the pickup cutscene is running.
        Host.Run(3.5f);
        Assert.False(zone.PlayerTaxi.activeSelf || arrow.gameObject.activeSelf || level.MainCamera.activeSelf);
        Assert.True(zone.FakeCar.activeSelf && zone.PassengerPickingCamera.activeSelf && bus.GetComponent<Rigidbody>().isKinematic);

        // Two more seconds end the cutscene, 5.5 s after the entry.
        Host.Run(2);
        Assert.True(zone.PlayerTaxi.activeSelf && level.MainCamera.activeSelf && zone.DropPosition.activeSelf);
        Assert.False(zone.Passenger.activeSelf || zone.FakeCar.activeSelf || bus.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(zone.DropPosition.transform, arrow.target);
        // The forward vector must be within 0.001 of +x, the direction from (0,0,10) to (50,0,10).
        Assert.True((arrow.transform.forward - Vector3.right).magnitude < 1e-3f);
        // Either word is accepted in the objective text.
        Assert.Matches("Hurry|Airport", level.objectiveText.text);
        // Passes only if the zone has been destroyed and the objective dialog is showing.
        Assert.False(zone || !level.ObjectiveDialog.activeSelf);
    }

    [Fact] // J19
    public void PassengerDropThenThePoliceChaseEndsTheLevel()
    {
        Play();
        bus.tag = "Car";
        var zone = Zone<DropPassenger>("Drop");
        (zone.parkingfill, zone.PlayerTaxi, zone.MainCamera, zone.Arrow) = (Bar(), New("Taxi", true, bus), level.MainCamera, New("Arrow"));
        (zone.FakeCar, zone.Passenger, zone.PassengerPickingCamera) = (Clip("FakeCar", 2), Clip("Passenger", 3), New("DropCamera", false));
        (zone.PoliceCamera, zone.PoliceCar) = (New("PoliceCamera", false), New("Police", false));
        SpeedAndLeaveReset(zone, zone.parkingfill);
        // Full bar after 3.5 s: the game pauses and the taxi, arrow and time bar are hidden.
        Host.Run(3.5f);
        Assert.False(level.IsGameStarted || zone.Arrow.activeSelf || zone.PlayerTaxi.activeSelf || level.TimeBar.activeSelf);
        AnimationState clip = zone.Passenger.GetComponent<Animation>()["Take 001"];
        // The passenger clip plays backward from its end: speed -1, starting at 3, the length Clip
        // gave it.
        Assert.Equal((-1f, 3f), (clip.speed, clip.time));

        // Two seconds on, play resumes with the police car and its camera, but the chase has not
        // begun.
        Host.Run(2);
        Assert.True(level.IsGameStarted && zone.PoliceCar.activeSelf && zone.PoliceCamera.activeSelf && zone.PlayerTaxi.activeSelf);
        // startRunning is a static field, so it is read on the class and not on this zone.
        Assert.False(DropPassenger.startRunning || level.LevelFailDialog.activeSelf);
        // The chase starts within the next three seconds, and the level fails with the main camera
        // back.
        Host.Run(3);
        Assert.True(DropPassenger.startRunning && level.LevelFailDialog.activeSelf && level.MainCamera.activeSelf);
        Assert.Contains("Police", level.objectiveText.text);
    }

    [Fact] // J20
    public void CargoZoneCompletesTheLevelOnceOnScene5()
    {
        // Gameplay runs here at build index 5, the case in which this zone completes the level.
        Play(5);
        var zone = Zone<LoadItems>("Unload");
        (zone.parkingfill, zone.arrow) = (Bar(), New("Arrow"));
        SpeedAndLeaveReset(zone, zone.parkingfill);
        // The arrow is hidden by the time the final entry is made.
        Assert.False(zone.arrow.activeSelf);
        // 3.5 s after the entry the bar is full and the level is complete.
        Host.Run(3.5f);
        Assert.True(level.LevelCompleteDialog.activeSelf);
        Assert.False(zone.parkingfill.gameObject.activeSelf);
        // Four more seconds give time for a repeated award to show; XP stays at 500.
        Host.Run(4);
        Assert.Equal(500, Int("XP"));
    }

    [Fact] // J20
    public void CargoZoneUnloadsElsewhereAndFreezesTheExcavatorWhenLoading()
    {
        Play();
        GameObject yard = New("Yard"), smoke = New("SmokeParticle"), cargo = New("Cargo"), excavator = Body("Excavator");
        var pickup = Add<Rigidbody>("PickupBlue");
        var engine = Add<AudioSource>("CraneEngine");
        // Started so the test can see the loading zone stop it.
        engine.Play();
        // The tag stays Excavator from Body while the name becomes Escavator, the same name the
        // three-stones test gives its digger.
        excavator.name = "Escavator";
        var digger = excavator.AddComponent<Rigidbody>();
        // The cargo starts with its capsule off and its box on; unloading swaps them.
        cargo.AddComponent<CapsuleCollider>().enabled = false;
        cargo.AddComponent<BoxCollider>();
        var unload = Zone<LoadItems>("Unload");
        unload.transform.parent = yard.transform;
        GameObject sign = New("Sign", true, yard);
        (unload.parkingfill, unload.arrow, unload.unLoadButton, unload.ElementsToCarry) = (Bar(), New("Arrow"), New("Unload", false), new[] { cargo });
        Host.Frame();
        // A single entry with no speeding: 3.5 s of standing is enough to unload.
        Send(unload, "OnTriggerEnter", bus);
        Host.Run(3.5f);
        Assert.True(pickup.isKinematic && unload.unLoadButton.activeSelf && cargo.GetComponent<CapsuleCollider>().enabled);
        Assert.False(unload.gameObject.activeSelf || sign.activeSelf || smoke.activeSelf || cargo.GetComponent<BoxCollider>().enabled);
        // Index 0 of both control lists is hidden after unloading.
        Assert.False(level.controls[0].activeSelf || level.remainingControls[0].activeSelf);

        var load = Zone<LoadItems>("LoadItems");
        (load.parkingfill, load.arrow, load.isLoad) = (Bar(), New("Arrow"), true);
        Host.Frame();
        // The loading zone is entered by the excavator body, not by the bus.
        Send(load, "OnTriggerEnter", excavator);
        // The digger freezes between 1.6 and 1.8 s while the crane engine keeps playing.
        Host.Run(1.6f);
        Assert.False(digger.isKinematic);
        Host.Run(0.2f);
        Assert.True(digger.isKinematic && engine.isPlaying);
        // By 3.5 s after the entry the zone is gone and the engine has stopped.
        Host.Run(1.7f);
        Assert.False(load.gameObject.activeSelf || engine.isPlaying);
        // ExcavatorLevel is stored as a string.
        Assert.Equal("2", PlayerPrefs.GetString("ExcavatorLevel"));
        Assert.Equal("Lift the Coal and Dump it into the Mining Truck", level.objectiveText.text);
        Assert.True(level.ObjectiveDialog.activeSelf);
    }

    [Fact] // J21
    public void ThreeStonesInTheTruckBedMoveControlToTheTruck()
    {
        // Gameplay runs at build index 6 here, after two padding scenes.
        Play(6);
        var bucket = Add<PickStone>("Bucket");
        var bed = Add<checkIfLoaded>("TruckBed");
        bed.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // Three bucket stones, each with a Mesh child holding a Rock child; the CheckIsTruck
        // messaged below sits on that grandchild.
        bucket.bucketStone = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            bucket.bucketStone[i] = New("BucketStone", false, bucket.gameObject);
            New("Rock", true, New("Mesh", true, bucket.bucketStone[i]));
        }
        (bed.Bucket, bed.backOfTruck, bed.MainCamera) = (bucket.gameObject, new[] { New("TruckBack", false) }, New("TruckCamera", false));
        (bed.ElementsToCarry, bed.UnLoadItems) = (New("Cargo", false), New("UnLoadItems", false));
        AudioSource dump = Add<AudioSource>("StoneDump"), engine = Add<AudioSource>("Engine");
        Add<AudioSource>("Ignition");
        // The crane sound comes from the scene and is started so the test can check it is stopped.
        var crane = Find("Crane").GetComponent<AudioSource>();
        crane.Play();
        var digger = Add<Rigidbody>("Escavator");
        var cutscene = Add<Camera>("LoadingCamera");
        cutscene.tag = "LoadingAnimationCamera";
        bed.Golds_Level2 = New("Golds_Level2", false);
        New("polySurface86");
        GameObject stone = Body("StoneToPick");
        // The picked stone is hidden at once.
        Send(bucket, "OnTriggerEnter", stone);
        Assert.False(stone.activeSelf);
        // The bucket stones appear between 2.9 and 3.1 s after the pick.
        Host.Run(2.9f);
        Assert.False(bucket.bucketStone[0].activeSelf);
        Host.Run(0.2f);
        foreach (GameObject o in bucket.bucketStone)
        {
            Assert.True(o.activeSelf);
            // ExcavatorLevel stays 2 while fewer than three stones have landed.
            Assert.Equal("2", PlayerPrefs.GetString("ExcavatorLevel"));
            // Each stone that hits the bed is reparented to the bed.
            Send(o.transform.GetChild(0).GetChild(0).GetComponent<CheckIsTruck>(), "OnTriggerEnter", bed.gameObject);
            Assert.Same(bed.transform, o.transform.parent);
            Host.Frame();
        }
        // The third stone moves control to the truck: the level value drops to 0 and the truck
        // objective shows.
        Assert.Equal("0", PlayerPrefs.GetString("ExcavatorLevel"));
        Assert.Equal("Drive the Mining Truck to it's Location and Dump the Coal", level.objectiveText.text);
        Assert.True(dump.isPlaying && engine.isPlaying && engine.loop && level.ObjectiveDialog.activeSelf && bed.Golds_Level2.activeSelf);
        Assert.False(crane.isPlaying);
        // The dump sound ends and the unload items stay hidden for at least 1.4 s; all of them are
        // on by 1.6 s.
        Host.Run(1.4f);
        Assert.False(dump.isPlaying || bed.UnLoadItems.activeSelf);
        Assert.True(digger.isKinematic);
        Host.Run(0.2f);
        Assert.True(bed.backOfTruck[0].activeSelf && bed.UnLoadItems.activeSelf && bed.ElementsToCarry.activeSelf && bed.MainCamera.activeSelf);
        Assert.False(bucket.bucketStone[0].activeSelf || cutscene.enabled);
    }

    [Fact] // J22
    public void TrailerJointMakesTheFinalTruckAndGoOnDrivesIt()
    {
        Play();
        var joint = Add<JointScript>("Hitch");
        GameObject pin = Body("Joint");
        (joint.Front, joint.Back, joint.FrontPos) = (New("Front"), New("Back"), New("FrontPos"));
        (joint.FinalTruck, joint.ParkingPosition) = (New("FinalTruck", false), New("Parking2", false));
        // Where the front body is moved when the hitch fixes.
        joint.FrontPos.transform.position = new Vector3(5, 0, 5);
        var front = joint.Front.AddComponent<Rigidbody>();
        // The fixing destroys this checkpoint, which the second trigger below relies on.
        New("Chekpoint");
        Host.Frame();
        // Steering starts at 0.5 so the test can see the fixing reset it to 0.
        var rig = Find("MAIN").GetComponent<VehicleManager>();
        (rig.steering, rig.finalTruck) = (0.5f, joint.FinalTruck.AddComponent<Rigidbody>());
        var cam = level.MainCamera.GetComponent<EVP.VehicleCameraController>();
        cam.finalTruck = joint.FinalTruck.transform;
        // The pin is tagged Joint by Body.
        Send(joint, "OnTriggerEnter", pin);
        Host.Frame();
        Assert.Equal(0, rig.steering);
        Assert.True(front.isKinematic && joint.FinalTruck.activeSelf && level.isTrailerAttached && level.ObjectiveDialog.activeSelf);
        Assert.Equal(new Vector3(5, 0, 5), front.transform.position);
        Assert.False(joint.Front.activeSelf || joint.Back.activeSelf || Find("Chekpoint"));
        Assert.Equal("Transport cargo to their destination", level.objectiveText.text);
        Send(joint, "OnTriggerEnter", pin); // once: a second fixing would find no "Chekpoint"

        // GoOn hands control to the final truck through the vehicle manager and the camera.
        joint.GoOn();
        Assert.Equal(1, Int("CheckPointStatus"));
        Assert.Same(joint.FinalTruck.transform, cam.target);
        Assert.Same(rig.finalTruck, rig.vehicle);
        Assert.True(joint.ParkingPosition.activeSelf);
    }

    [Fact] // J23
    public void SwitchToTruckPlaysTheParkingAnimationThenDrivesTheTruck()
    {
        Play();
        bus.tag = "Car";
        var zone = Zone<SwitchToTruck>("Switch");
        (zone.parkingfill, zone.Car, zone.MainCamera, zone.FakeCar) = (Bar(), bus, level.MainCamera, New("FakeCar", false));
        (zone.FakeCar2, zone.FinalParking, zone.playerDot) = (New("FakeCar2", false), New("FinalParking", false), New("Dot", false));
        (zone.closeGate, zone.openGate, zone.ParkingCamera) = (New("Closed", false), New("Open"), New("ParkingCamera", false));
        // The animator starts off so the test can see the zone turn it on.
        var animator = zone.FakeCar.AddComponent<Animator>();
        animator.enabled = false;
        var rig = Find("MAIN").GetComponent<VehicleManager>();
        rig.finalTruck = zone.FakeCar2.AddComponent<Rigidbody>();
        var cam = level.MainCamera.GetComponent<EVP.VehicleCameraController>();
        // cam.car is set so the end check can compare it with the camera's target.
        cam.car = zone.FakeCar2.transform;
        SpeedAndLeaveReset(zone, zone.parkingfill);
        // At 3.4 s the parking cutscene has begun but the animator is still off; it turns on by
        // 3.9 s.
        Host.Run(3.4f);
        Assert.False(bus.activeSelf || level.MainCamera.activeSelf || zone.GetComponent<MeshRenderer>().enabled || animator.enabled);
        Assert.True(zone.FakeCar.activeSelf && zone.ParkingCamera.activeSelf);
        Host.Run(0.5f);
        Assert.True(animator.enabled && zone.FakeCar.activeSelf);
        // Pausing and resuming mid-animation must not end the cutscene early.
        Tap("Pause");
        Tap("Resume");
        // Reaching the End state finishes the parking animation and brings back the time bar and
        // controls.
        animator.Play("End");
        Host.Frame();
        Assert.True(level.TimeBar.activeSelf && Find("DrivingControls").activeSelf);
        // Pausing still works after the switch.
        Tap("Pause");
        Assert.True(Find("PauseDialog").activeSelf);
        Tap("Resume");
        Assert.True(zone.FakeCar2.activeSelf && zone.FinalParking.activeSelf && zone.playerDot.activeSelf && zone.closeGate.activeSelf);
        Assert.False(zone.FakeCar.activeSelf || zone.openGate.activeSelf || zone.ParkingCamera.activeSelf || zone.gameObject.activeSelf);
        Assert.True(level.MainCamera.activeSelf && Int("CheckPointStatus") == 1);
        Assert.Same(rig.finalTruck, rig.vehicle);
        Assert.Same(cam.car, cam.target);
    }

    [Fact] // J24
    public void HurdleDropSwapsCamerasAndEndsTheLevel4sLater()
    {
        Play();
        var drop = Add<ObjectDropScript>("Crate");
        (drop.mCamera, drop.iCamera) = (level.MainCamera.GetComponent<Camera>(), level.TruckInnerCamera.GetComponent<Camera>());
        (drop.mCamera.enabled, drop.iCamera.enabled) = (false, true);
        var cam = level.MainCamera.GetComponent<EVP.VehicleCameraController>();
        Send(drop, "OnTriggerEnter", Body("hurdle"));
        Assert.True(drop.mCamera.enabled && level.isGameComplete && cam.following);
        Assert.False(drop.iCamera.enabled || Find("Playerdot") || level.TimeBar.activeSelf);
        Assert.Same(drop.transform, cam.target);
        // The camera stops following about 3 s after the hit, and the level fails about a second
        // later.
        Host.Run(3.05f);
        Assert.False(cam.following);
        FailsAfter(1);
    }

    [Fact] // J25
    public void WaterEndsTheGame2sLaterOnce()
    {
        Play();
        var water = Add<CollisiionDetection>("Water");
        (water.WaterSplash, water.mainCamera) = (New("Splash"), level.MainCamera);
        // The bus is moved off the origin so the splash position check is meaningful.
        bus.transform.position = new Vector3(3, 0, 7);
        Send(water, "OnTriggerEnter", bus);
        Assert.False(level.MainCamera.GetComponent<EVP.VehicleCameraController>().enabled || Find("Playerdot"));
        // The splash is instantiated, hence the (Clone) suffix, at the bus's position.
        Assert.Equal(bus.transform.position, Find("Splash(Clone)").transform.position);
        FailsAfter(2);
        // A second entry with the dialog hidden shows nothing within 2.5 s, so the water acts only
        // once.
        level.LevelFailDialog.SetActive(false);
        Send(water, "OnTriggerEnter", bus);
        Host.Run(2.5f);
        Assert.False(level.LevelFailDialog.activeSelf);
    }

    [Fact] // J25
    public void StuckExcavatorAndFallingStoneEndTheGame2sLater()
    {
        Play();
        var sound = Add<AudioSource>("Colliding");
        // The hurdle-tagged body sets off the stuck sound found by the name Colliding.
        Send(Add<excavatorStuck>("Excavator"), "OnTriggerEnter", Body("hurdle"));
        Assert.True(sound.isPlaying);
        FailsAfter(2);

        bus.tag = "Car";
        var stone = Add<StoneHit>("Stone");
        stone.explosion = New("Explosion").transform;
        var blast = Add<AudioSource>("ExplosionSound");
        Host.Frame();
        // The host builds the collision from the stone's own collider and the bus's.
        stone.SendMessage("OnCollisionEnter", Host.Collision(stone.gameObject.AddComponent<BoxCollider>(), bus.GetComponent<Collider>()));
        // The hit freezes the bus and plays the blast.
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic && blast.isPlaying);
        Assert.Equal(bus.transform.position, Find("Explosion(Clone)").transform.position);
        FailsAfter(2);
    }

    [Fact] // J25
    public void HurdleSoundsLandslideWarningAndPlanner()
    {
        Play();
        GameObject car = Body("Car"), hurdle = Body("hurdle");
        var sound = Add<AudioSource>("Colliding");
        Send(Add<TruckStuck>("Truck"), "OnTriggerEnter", hurdle);
        Assert.True(sound.isPlaying);
        // Stopped so the trailer's collision has to start it again.
        sound.Stop();
        var trailer = Add<Colliding>("Trailer");
        trailer.SendMessage("OnCollisionEnter", Host.Collision(trailer.gameObject.AddComponent<BoxCollider>(), hurdle.GetComponent<Collider>()));
        Assert.True(sound.isPlaying);

        var slide = Add<LandSliding>("Slide");
        (slide.RockParnet, slide.Warning) = (New("Rocks"), New("Warning", false));
        var rock = New("Rock", true, slide.RockParnet).AddComponent<Rigidbody>();
        // Kinematic at first; the slide releases it.
        rock.isKinematic = true;
        var shake = Add<CameraShake>("ShakeCamera");
        Send(slide, "OnTriggerEnter", car);
        Host.Frame();
        // One vibration for the slide.
        Assert.Equal(1, Host.Vibrations);
        Assert.True(slide.Warning.activeSelf);
        // The slide releases the rock and then destroys itself.
        Assert.False(rock.isKinematic || slide);
        // The shake has moved the camera off the origin.
        Assert.NotEqual(Vector3.zero, shake.transform.position);

        var clear = Add<RemoveWarning>("Clear");
        clear.warning = slide.Warning;
        Send(clear, "OnTriggerEnter", car);
        Host.Frame();
        // The warning is hidden and the clear trigger has destroyed itself.
        Assert.False(clear.warning.activeSelf || clear);

        var planner = Add<plannerHide>("Planner");
        // Only the bus leaving hides the planner; the Car-tagged body leaving leaves it shown.
        Send(planner, "OnTriggerExit", car);
        Assert.True(planner.gameObject.activeSelf);
        Send(planner, "OnTriggerExit", bus);
        Assert.False(planner.gameObject.activeSelf);
    }

    [Fact] // J26
    public void MineTunnelSwitchesLightsAmbientAndSounds()
    {
        Play();
        GameObject car = Body("Car");
        var tunnel = Add<AudioSource>("GPSoundTunnel");
        var outside = Find("GPSound").GetComponent<AudioSource>();
        var mine = Add<MineSoundController>("MineSound");
        (mine.Tunnellight, mine.Directionallight) = (New("TunnelLight", false), New("Sun"));
        var entrance = Add<OutSideMine>("Entrance");
        var inside = Add<InSideMineScript>("Inside");
        var exit = Add<LeaveMine>("Exit");
        (exit.Tunnellight, exit.Directionallight, exit.plane) = (mine.Tunnellight, mine.Directionallight, New("Plane"));
        // The entrance and the inside trigger share one controller.
        entrance.MineSoundControllerHandler = inside.MineSoundControllerHandler = mine;
        Host.Frame();
        // Tunnel light goes with the tunnel sound, the sun with the outside sound, and the ambient
        // red value tells which of the two fixed values is in force.
        void InTunnel(bool yes)
        {
            Assert.Equal(yes, mine.Tunnellight.activeSelf && tunnel.isPlaying);
            Assert.Equal(!yes, mine.Directionallight.activeSelf && outside.isPlaying);
            Assert.Equal((yes ? 90 : 158) / 255f, RenderSettings.ambientLight.r);
        }
        // Each pass is two triggers: the entrance or inside trigger first, then the controller's
        // own.
        Send(entrance, "OnTriggerEnter", car);
        Send(mine, "OnTriggerEnter", car);
        InTunnel(true);
        Send(inside, "OnTriggerEnter", car);
        Send(mine, "OnTriggerEnter", car);
        InTunnel(false);
        Send(entrance, "OnTriggerEnter", car);
        Send(mine, "OnTriggerEnter", car);
        // The exit, entered by the bus, restores the outside state even just after entering, and
        // hides the plane.
        Send(exit, "OnTriggerEnter", bus);
        InTunnel(false);
        Assert.False(exit.plane.activeSelf);
    }

    [Fact] // J27
    public void TrafficSpawnsCarsThatDriveUntilBlocked()
    {
        Play();
        // Traffic is spawned by a component on the main camera.
        var traffic = level.MainCamera.AddComponent<Taffic>();
        var car = Add<Movement>("TrafficCar");
        car.transform.position = new Vector3(50, 0, 0);
        car.gameObject.AddComponent<BoxCollider>(); // its own, as in the game
        Host.Frame();
        // One frame spawns the first car, named traffic2.
        GameObject spawned = traffic.traffic;
        Assert.Equal("traffic2(Clone)", spawned.name);
        // That car is kept until somewhere between 3.3 and 3.4 s, then traffic0 or traffic1
        // replaces it.
        Host.Run(3.3f);
        Assert.Equal(spawned, traffic.traffic);
        Host.Run(0.1f);
        Assert.Matches("traffic[01]\\(Clone\\)", traffic.traffic.name);
        // The traffic car has driven from z 0 to 20.5 by now, checked to three decimals.
        Assert.Equal(20.5f, car.transform.position.z, 3);

        // A Collider-tagged wall at z 27 blocks the car: four seconds pass with no new spawn and
        // no movement.
        GameObject wall = Body("Collider");
        wall.transform.position = new Vector3(50, 0, 27);
        spawned = traffic.traffic;
        Host.Run(4);
        Assert.Same(spawned, traffic.traffic);
        Assert.Equal(20.5f, car.transform.position.z, 3);
        // Retagging the wall as destroy removes the car on the next frame.
        wall.tag = "destroy";
        Host.Frame();
        Assert.False(car);

        var other = Add<Movement>("TrafficCar");
        // A traffic car touched by the bus is destroyed too.
        Send(other, "OnTriggerEnter", bus);
        Host.Frame();
        Assert.False(other);
    }

    [Fact] // J28
    public void TheBusUnfreezesOnceTheGameStartsAndTiltSteers()
    {
        PlayerPrefs.SetInt("Mode", 1);
        StartBusGame("Gameplay");
        var body = Find("Bus1").GetComponent<Rigidbody>();
        // Three frames pass with the bus still frozen before OK is tapped.
        Frames(3);
        Assert.True(body.isKinematic);
        Tap("OK");
        Assert.False(body.isKinematic);
        // Frozen again by hand after the start, it stays frozen, so the start unfreezes only once.
        body.isKinematic = true;
        Host.Frame();
        Assert.True(body.isKinematic);

        Add<AccelerometerInput>("Tilt");
        // An x tilt of 0.4 becomes steering 0.4 directly.
        Host.SetAcceleration(new Vector3(0.4f, 0, 0));
        Host.Frame();
        Assert.Equal(0.4f, Find("MAIN").GetComponent<VehicleManager>().steering);
    }
}
