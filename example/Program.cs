// Does the engine's part: builds the scenes' objects (Scenes.cs), runs frames, sends the triggers, collisions
// and clicks, and prints what the game's own scripts changed.
using System;
using EVP;
using UnityEngine;

// PlayerPrefs keeps its values across loop passes and level loads, so each pass sets
// Conscent_toggle back to 0; otherwise the No pass would find the 1 that Yes stored and skip the
// dialog.
Console.WriteLine("1. Main menu: the consent dialog");
UserConscent consent;
foreach (string answer in new[] { "Yes", "No" })
{
    Console.WriteLine($"A first start, with no stored answer (as on a fresh install), answered {answer}:");
    PlayerPrefs.SetInt("Conscent_toggle", 0);
    consent = Scenes.Consent();
    // Scenes.Consent adds no listener to either button, so the clicks below have an effect only
    // after the menu's script has run in this first frame.
    Engine.RunFrame();
    Console.WriteLine($"dialog shown: {consent.consentDialaog.activeSelf}; {answer} clicked");
    (answer == "Yes" ? consent.yes : consent.no).onClick.Invoke();
    Console.WriteLine($"Conscent_toggle {PlayerPrefs.GetInt("Conscent_toggle")}, UserBasedADS {PlayerPrefs.GetInt("UserBasedADS")}, dialog shown: {consent.consentDialaog.activeSelf}");
    // Clears the scene so that the next pass builds a new menu, and GameObject.Find and
    // FindWithTag cannot return the objects of the pass before.
    Application.LoadLevel(0);
}
// Conscent_toggle is left at the 1 that No stored, so this start keeps the dialog hidden.
Console.WriteLine("A later start:");
consent = Scenes.Consent();
Engine.RunFrame();
Console.WriteLine($"dialog shown: {consent.consentDialaog.activeSelf}\n\nVehicle selection");
Application.LoadLevel(1);
VehicleSelectionOld selection = Scenes.Selection();
// Vehicle0 starts out shown. Left wraps to Vehicle2, and then Right, Right goes 2 → 0 → 1, so
// Vehicle1 is printed next.
selection.Leftbutton();
Console.WriteLine($"Left: {Scenes.Shown(selection)} shown");
selection.Rightbutton();
selection.Rightbutton();
Console.WriteLine($"Right, Right: {Scenes.Shown(selection)} shown; Back");
selection.BackButton();
// Back loads another level, which clears the scene, so level 1 is loaded again and a new menu
// starts once more at Vehicle0.
Application.LoadLevel(1);
selection = Scenes.Selection();
// Right shows Vehicle1, so Select stores myCar 1, shows Loading, hides every vehicle (printed as
// none) and loads level 2.
selection.Rightbutton();
Console.WriteLine($"Right: {Scenes.Shown(selection)} shown; Select");
selection.SelectButton();
Console.WriteLine($"myCar {PlayerPrefs.GetInt("myCar")}, loading shown: {selection.Loading.activeSelf}, {Scenes.Shown(selection)} shown");

Console.WriteLine("\n2. Intro camera glide");
Transform intro = new GameObject("IntroCamera").transform;
intro.localPosition = new Vector3(36, -40, 600);
// CarPosition moves the camera one step each frame: one frame after reset, yaw goes from 190 to
// 191.5 and z from 900 to 885. The glide stops at yaw 220 and z 450.
CarPosition glide = intro.gameObject.AddComponent<CarPosition>();
for (int frame = 1; frame <= 25; frame++)
{
    Engine.RunFrame();
    if (frame % 5 == 0) Console.WriteLine($"frame {frame}: yaw {intro.localRotation.eulerAngles.y}, position {intro.localPosition}");
}
glide.reset();
Console.WriteLine($"reset: rotation {intro.rotation.eulerAngles}, position {intro.position}\n\n3. The level");
// Loading level 2 clears the intro camera as well, so its CarPosition no longer moves in the
// frames below.
Application.LoadLevel(2);
AddJoint joint = Scenes.Level();
GameObject car = joint.gameObject, near = GameObject.FindWithTag("Near");
WayPointChange course = car.GetComponent<WayPointChange>();
// This frame runs each level script's Start. The centre of mass becomes COM's local (0, -0.5,
// 0.3), and the camera follows the truck at the origin with yaw 0, distance 10 and height 5, which
// puts it at (0, 5, -10).
Engine.RunFrame();
Console.WriteLine($"centre of mass {car.GetComponent<Rigidbody>().centerOfMass}; camera at {Camera.main.transform.position} behind the truck\nA trigger from NearZone:");
// NearZone is tagged Near, not Trailer, so nothing couples.
car.SendMessage("OnTriggerEnter", near.GetComponent<BoxCollider>());
Console.WriteLine($"attached {CamRotation.attached}, waypoints shown {joint.waypoints.activeSelf}\nA trigger from the Trailer:");
car.SendMessage("OnTriggerEnter", joint.trailer.GetComponent<BoxCollider>());
Engine.RunFrame();
CharacterJoint made = car.GetComponent<CharacterJoint>();
VehicleCameraController follow = Camera.main.GetComponent<VehicleCameraController>();
Console.WriteLine($"truck at {car.transform.position}; joint to {made.connectedBody.name} at {made.anchor}, swing limits {made.swing1Limit.limit} and {made.swing2Limit.limit}");
// Both colliders read as gone only because the frame above removed them at its end.
Console.WriteLine($"trailer collider gone {joint.trailer.GetComponent<BoxCollider>() == null}, near collider gone {near.GetComponent<BoxCollider>() == null}, trailer kinematic {joint.trailer.isKinematic}");
// The camera now follows the trailer at (0, 0, 10) with distance 14 and height 7, which puts it at
// (0, 7, -4).
Console.WriteLine($"TrailerScript on {car.GetComponent<TrailerScript>().enabled}, attached {CamRotation.attached}, camera follows {follow.target.name} at {follow.transform.position} (distance {follow.smoothFollowSettings.distance}, height {follow.smoothFollowSettings.height})");
Console.WriteLine($"waypoints shown {joint.waypoints.activeSelf}, course on {course.enabled}, Box0 {course.wayPoints[0].GetComponent<MeshRenderer>().material.name}");
Console.WriteLine(Course());
// Each trigger hides its box and moves the arrow on. After Box2 the arrow targets ParkingSpot and
// the parking collider is enabled, and each frame lets ArrowLook turn the arrow before it is
// printed.
foreach (GameObject box in course.wayPoints)
{
    Console.WriteLine($"The truck reaches {box.name}:");
    car.transform.position = box.transform.position;
    car.SendMessage("OnTriggerEnter", box.GetComponent<BoxCollider>());
    Engine.RunFrame();
    Console.WriteLine($"{box.name} shown {box.activeSelf}; {Course()}");
}

Console.WriteLine("\n4. The truck's box hits an untagged wall");
Collision crash = Scenes.Crash();
car.SendMessage("OnCollisionStay", crash);
// GameObject.Find skips inactive objects, so finding Message2 means that message 2 is shown.
Console.WriteLine($"game over {GameController.IsGameOver}, message 2 shown {GameObject.Find("Message2") != null}\nIt touches again:");
// With the game already over, this second contact logs nothing.
car.SendMessage("OnCollisionStay", crash);

Console.WriteLine("\n5. Screen scaling on 1920x1080, and Back");
Screen.width = 1920;
Screen.height = 1080;
// Widths scale by 1920 / 800 = 2.4 and heights by 1080 / 480 = 2.25, so 400 gives 960, 200 gives
// 480, 240 gives 540 and 120 gives 270.
Console.WriteLine($"getX(400) {Utility.getX(400)}, getY(240) {Utility.getY(240)}, percX(200) {Utility.percX(200)}, percY(120) {Utility.percY(120)}");
// RunFrame empties keysDown at its end, so Escape reads as pressed only until the next frame, and
// the second check prints False.
Input.keysDown.Add(KeyCode.Escape);
Console.WriteLine($"Escape goes down: back pressed {new Utility().isBackKeyPressed()}");
Engine.RunFrame();
Console.WriteLine($"next frame: back pressed {new Utility().isBackKeyPressed()}");

// Course is a local function, so the calls above may use it even though it is declared last; it
// reads course afresh on each call.
string Course() => $"arrow targets {course.arrow.target.name}, yaw {course.arrow.transform.rotation.eulerAngles.y:0.0}; parking open {course.parking.GetComponent<BoxCollider>().enabled}";
