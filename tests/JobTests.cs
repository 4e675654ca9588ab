/*
 * The tests check the game's scripts against scenes built by Scenes: they drive frames with
 * Engine.RunFrame, play triggers and collisions with SendMessage, capture what the scripts log by
 * redirecting Console.Out, and then assert on object state, PlayerPrefs and statics. Each test
 * starts from an empty scene. PlayerPrefs and the GameController flags are not cleared between
 * tests, so tests that depend on them set them first. Where a script's Start would reset a flag,
 * the test sets it either before or after the first frame to choose which value the step under
 * test sees.
 */
using System;
using System.IO;
using EVP;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene and PlayerPrefs in statics, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, then the branches that the jobs rest on; scenes come from example/Scenes.cs.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test begins with the scene cleared by
    /// this load.
    /// </summary>
    public JobTests() => Application.LoadLevel(0);

    // What the scripts say through Debug.Log while act runs.
    static string Log(Action act)
    {
        TextWriter before = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // The finally restores the console even if act throws, so later output and the test
        // runner's messages are not lost in the StringWriter.
        try { act(); } finally { Console.SetOut(before); }
        return log.ToString();
    }

    /// <summary>
    /// The first frame runs Start on every script before the trailer trigger. The second frame
    /// applies the destroys and moves the camera onto the trailer.
    /// </summary>
    static WayPointChange Coupled()
    {
        AddJoint joint = Scenes.Level();
        Engine.RunFrame();
        joint.gameObject.SendMessage("OnTriggerEnter", joint.trailer.GetComponent<BoxCollider>());
        Engine.RunFrame();
        return joint.GetComponent<WayPointChange>();
    }

    [Fact]
    public void SelectStoresTheShownVehicleAndLoadsTheNextLevel_BackTheOneBefore()
    {
        Application.LoadLevel(1);
        VehicleSelectionOld selection = Scenes.Selection();
        // Right shows Vehicle1, so Select must store 1, hide every vehicle, show Loading and load
        // level 2. Back from there loads level 1.
        selection.Rightbutton();
        Assert.Contains("plays click", Log(selection.SelectButton));
        Assert.Equal((1, "none", true, 2), (PlayerPrefs.GetInt("myCar"), Scenes.Shown(selection), selection.Loading.activeSelf, Application.loadedLevel));
        Assert.Contains("plays click", Log(selection.BackButton));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BrowsingWrapsAtBothEnds()
    {
        VehicleSelectionOld selection = Scenes.Selection();
        // Left from Vehicle0 wraps to Vehicle2, and Right from Vehicle2 wraps back to Vehicle0.
        selection.Leftbutton();
        Assert.Equal("Vehicle2", Scenes.Shown(selection));
        selection.Rightbutton();
        Assert.Equal("Vehicle0", Scenes.Shown(selection));
    }

    [Fact]
    public void TheConsentDialogWaitsOnAFirstStart_YesAllowsPersonalisedAds()
    {
        // The stored answer is reset because PlayerPrefs keeps an earlier test's answer.
        PlayerPrefs.SetInt("Conscent_toggle", 0);
        UserConscent consent = Scenes.Consent();
        // The empty log shows that on a first start the ads do not start until the player answers.
        Assert.Equal("", Log(Engine.RunFrame));
        Assert.True(consent.consentDialaog.activeSelf);
        Assert.Contains("Ads started: personalised", Log(consent.yes.onClick.Invoke));
        Assert.Equal((1, 1, false), (PlayerPrefs.GetInt("Conscent_toggle"), PlayerPrefs.GetInt("UserBasedADS"), consent.consentDialaog.activeSelf));
    }

    [Fact]
    public void NoRefusesPersonalisedAds_ALaterStartSkipsTheDialog()
    {
        PlayerPrefs.SetInt("Conscent_toggle", 0);
        UserConscent consent = Scenes.Consent();
        Engine.RunFrame();
        Assert.Contains("Ads started: not personalised", Log(consent.no.onClick.Invoke));
        Assert.Equal((1, 0, false), (PlayerPrefs.GetInt("Conscent_toggle"), PlayerPrefs.GetInt("UserBasedADS"), consent.consentDialaog.activeSelf));
        Application.LoadLevel(0);
        consent = Scenes.Consent();
        // With the stored answer, the first frame starts the ads at once and leaves the dialog
        // hidden.
        Assert.Contains("Ads started", Log(Engine.RunFrame));
        Assert.False(consent.consentDialaog.activeSelf);
    }

    [Fact]
    public void TheTrailerTriggerCouplesTheTrailerAndStartsTheCourse()
    {
        WayPointChange course = null;
        // PlayOneShot logs the source's name, Truck, followed by the clip's name, which
        // Resources.Load sets to the path it was given.
        Assert.Contains("Truck plays Sounds/jointBeep", Log(() => course = Coupled()));
        AddJoint joint = course.GetComponent<AddJoint>();
        CharacterJoint made = course.GetComponent<CharacterJoint>();
        Assert.Equal((joint.trailer, joint.anchoPosition, 60f, 60f), (made.connectedBody, made.anchor, made.swing1Limit.limit, made.swing2Limit.limit));
        // The truck must sit exactly on the hitch, at (0, 0, 4) with yaw 10.
        Assert.Equal((joint.joinedPosition.transform.position, joint.joinedPosition.transform.rotation), (course.transform.position, course.transform.rotation));
        // Both colliders are null only because the second frame in Coupled removed the destroyed
        // ones.
        Assert.Null(joint.trailer.GetComponent<BoxCollider>());
        Assert.Null(GameObject.FindWithTag("Near").GetComponent<BoxCollider>());
        Assert.True(course.GetComponent<TrailerScript>().enabled && CamRotation.attached && !joint.trailer.isKinematic);
        VehicleCameraController follow = Camera.main.GetComponent<VehicleCameraController>();
        Assert.Equal((joint.target.transform, 14f, 7f), (follow.target, follow.smoothFollowSettings.distance, follow.smoothFollowSettings.height));
        // The camera follows the trailer at (0, 0, 10) with yaw 0, so it lands at (0, 0 + 7, 10 -
        // 14) = (0, 7, -4).
        Assert.Equal(new Vector3(0, 7, -4), follow.transform.position);
        Assert.True(joint.waypoints.activeSelf && course.enabled);
    }

    [Fact]
    public void ATriggerWithAnotherTagCouplesNothing()
    {
        AddJoint joint = Scenes.Level();
        Engine.RunFrame();
        joint.gameObject.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Near").GetComponent<BoxCollider>());
        Engine.RunFrame();
        Assert.Null(joint.GetComponent<CharacterJoint>());
        // Nothing is destroyed, so the Near collider is still there after the frame.
        Assert.NotNull(GameObject.FindWithTag("Near").GetComponent<BoxCollider>());
        Assert.False(CamRotation.attached || joint.waypoints.activeSelf);
    }

    [Fact]
    public void ABoxLightsAndTargetsTheNextWaypoint()
    {
        WayPointChange course = Coupled();
        GameObject[] boxes = course.wayPoints;
        // Right after coupling, Box0 is green and targeted, and the parking stays closed.
        Assert.Equal((boxes[0].transform, "green", false), (course.arrow.target, boxes[0].GetComponent<MeshRenderer>().material.name, course.parking.GetComponent<BoxCollider>().enabled));
        Assert.Contains("Truck plays Sounds/starSound", Log(() => course.gameObject.SendMessage("OnTriggerEnter", boxes[0].GetComponent<BoxCollider>())));
        Assert.False(boxes[0].activeSelf);
        // Box0's trigger plays the star sound and hides Box0. It also moves the arrow to Box1,
        // turns Box1 green and enables Box1's collider.
        Assert.Equal((boxes[1].transform, "green", true), (course.arrow.target, boxes[1].GetComponent<MeshRenderer>().material.name, boxes[1].GetComponent<BoxCollider>().enabled));
    }

    [Fact]
    public void AnUntaggedTriggerChangesNothing_TheLastWaypointOpensTheParking()
    {
        WayPointChange course = Coupled();
        // The parking collider is untagged, so this trigger must leave the course where it was.
        course.gameObject.SendMessage("OnTriggerEnter", course.parking.GetComponent<BoxCollider>());
        Assert.Equal((course.wayPoints[0].transform, true), (course.arrow.target, course.wayPoints[0].activeSelf));
        // SendMessage calls the script whether or not a box's collider is enabled, so the three
        // boxes are taken in order and the last one opens the parking.
        foreach (GameObject box in course.wayPoints)
            course.gameObject.SendMessage("OnTriggerEnter", box.GetComponent<BoxCollider>());
        Assert.Equal((course.parking.transform, true), (course.arrow.target, course.parking.GetComponent<BoxCollider>().enabled));
    }

    [Fact]
    public void TheArrowTurnsTowardItsTargetAboutTheVerticalOnly()
    {
        ArrowLook arrow = new GameObject("Arrow").AddComponent<ArrowLook>();
        arrow.transform.position = new Vector3(0, 2, 0);
        arrow.target = new GameObject("Target").transform;
        arrow.target.position = new Vector3(10, 10, 10);
        Engine.RunFrame();
        // From (0, 2, 0) to (10, 10, 10), dx = dz = 10 gives a yaw of 45 to 3 decimal places. The
        // 8 of height is ignored, so the pitch x stays 0.
        Assert.Equal(45, arrow.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(0, arrow.transform.rotation.eulerAngles.x);
    }

    [Fact]
    public void ABoxTouchingAnUntaggedColliderEndsTheGame()
    {
        // GameController.Start in Coupled's first frame must reset this flag to false, or the
        // crash below could not end the game.
        GameController.IsGameOver = true; // left over from an earlier round
        GameController.IsGamePaused = false;
        WayPointChange course = Coupled();
        string log = Log(() => course.gameObject.SendMessage("OnCollisionStay", Scenes.Crash()));
        Assert.True(GameController.IsGameOver);
        Assert.True(Camera.main.GetComponent<GameController>().gameOverMessages[2].activeSelf);
        Assert.Contains("Main Camera plays crash", log);
        // Splitting on the phrase gives one more piece than there are occurrences, so this counts
        // three stops.
        Assert.Equal(3, log.Split("Truck stops its sound").Length - 1);
    }

    [Fact]
    public void NoCrashOnceTheGameIsOverOrWhilePaused()
    {
        AddJoint joint = Scenes.Level();
        Engine.RunFrame();
        // The flag is set after the first frame, because GameController.Start would otherwise
        // reset it to false.
        GameController.IsGameOver = true;
        GameController.IsGamePaused = false;
        Assert.Equal("", Log(() => joint.gameObject.SendMessage("OnCollisionStay", Scenes.Crash())));
        GameController.IsGameOver = false;
        GameController.IsGamePaused = true;
        Assert.Equal("", Log(() => joint.gameObject.SendMessage("OnCollisionStay", Scenes.Crash())));
        // While paused, the contact must not end the game.
        Assert.False(GameController.IsGameOver);
    }

    [Fact]
    public void TheCarsCentreOfMassIsComsLocalPosition()
    {
        AddJoint joint = Scenes.Level();
        Engine.RunFrame();
        // The expected value is COM's local (0, -0.5, 0.3).
        Assert.Equal(joint.GetComponent<CenterOfmass>().com.localPosition, joint.GetComponent<Rigidbody>().centerOfMass);
    }

    [Fact]
    public void TheIntroCameraGlidesToItsLimits_ResetStartsItAgain()
    {
        GameObject intro = new GameObject("IntroCamera");
        intro.transform.localPosition = new Vector3(36, -40, 600);
        CarPosition glide = intro.AddComponent<CarPosition>();
        for (int frame = 0; frame < 30; frame++)
            Engine.RunFrame();
        // After 30 frames the glide has stopped at its limits: yaw 220 and z 450.
        Assert.Equal((new Vector3(15, 220, 3), new Vector3(36, -45, 450)), (intro.transform.localRotation.eulerAngles, intro.transform.localPosition));
        glide.reset();
        Assert.Equal((new Vector3(12, 190, 2), new Vector3(36, -45, 900)), (intro.transform.rotation.eulerAngles, intro.transform.position));
        Engine.RunFrame();
        // One frame after reset, yaw goes 190 + 1.5 = 191.5 and z goes 900 - 15 = 885. The camera
        // has no parent, so its local and world values are the same.
        Assert.Equal((191.5f, 885f), (intro.transform.localRotation.eulerAngles.y, intro.transform.localPosition.z));
    }

    [Fact]
    public void LayoutValuesScaleToTheScreen_BackIsReadInTheFrameEscapeGoesDown()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        // Widths scale by 1920 / 800 = 2.4 (400 → 960, 200 → 480) and heights by 1080 / 480 = 2.25
        // (240 → 540, 120 → 270).
        Assert.Equal((960f, 540f, 480f, 270f), (Utility.getX(400), Utility.getY(240), Utility.percX(200), Utility.percY(120)));
        Input.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utility().isBackKeyPressed());
        // RunFrame clears keysDown at its end, so Escape no longer counts as pressed in the next
        // frame.
        Engine.RunFrame();
        Assert.False(new Utility().isBackKeyPressed());
    }
}
