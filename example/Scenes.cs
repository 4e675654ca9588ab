// The objects that the game's scenes hold, named, tagged and set up as the scripts look them up; the example and the tests build them.
using System;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static UserConscent Consent()
    {
        // Each object starts active, so the dialog is active as built. Whether it stays shown is
        // decided by the menu's script in its first frame.
        UserConscent consent = new GameObject("MainMenu").AddComponent<UserConscent>();
        consent.consentDialaog = new GameObject("ConsentDialog");
        consent.yes = new GameObject("Yes").AddComponent<Button>();
        consent.no = new GameObject("No").AddComponent<Button>();
        return consent;
    }

    public static VehicleSelectionOld Selection()
    {
        GameObject menu = new GameObject("VehicleSelection");
        // SelectButton and BackButton play the click through this AudioSource, and the log line
        // names it VehicleSelection.
        menu.AddComponent<AudioSource>();
        VehicleSelectionOld selection = menu.AddComponent<VehicleSelectionOld>();
        selection.click = new AudioClip { name = "click" };
        selection.Loading = new GameObject("Loading");
        // Loading stays hidden until Select shows it.
        selection.Loading.SetActive(false);
        selection.Vehicles = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            selection.Vehicles[i] = new GameObject("Vehicle" + i).transform;
            // Only Vehicle0 starts shown, because Shown reports the first active vehicle only.
            selection.Vehicles[i].gameObject.SetActive(i == 0);
        }
        return selection;
    }

    /// <summary>
    /// Array.Find gives null when no vehicle is active, as after Select, and that case is printed
    /// as none.
    /// </summary>
    public static string Shown(VehicleSelectionOld selection) => Array.Find(selection.Vehicles, v => v.gameObject.activeSelf)?.name ?? "none";

    // A level: the main camera, the truck with its scripts, the trailer, the hidden waypoint course with its arrow, and the parking.
    public static AddJoint Level()
    {
        // The MainMenu tag is not used here; Camera.main finds this object by its MainCamera tag.
        // The game over messages and crash sound hang off this object.
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        GameController game = cam.AddComponent<GameController>();
        // There are three messages. The crash of the truck's box with an untagged wall shows index
        // 2.
        game.gameOverMessages = new[] { new GameObject("Message0"), new GameObject("Message1"), new GameObject("Message2") };
        Array.ForEach(game.gameOverMessages, m => m.SetActive(false));
        game.crashSound = new AudioClip { name = "crash" };

        GameObject car = new GameObject("Truck");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<CamRotation>();
        GameObject com = new GameObject("COM");
        com.transform.parent = car.transform;
        // CenterOfmass copies this local position, (0, -0.5, 0.3), into the Rigidbody's
        // centerOfMass.
        com.transform.localPosition = new Vector3(0, -0.5f, 0.3f);
        car.AddComponent<CenterOfmass>().com = com.transform;
        // TruckBox is the Box-tagged collider that Crash finds by name for the contact's own side.
        GameObject truckBox = new GameObject("TruckBox") { tag = "Box" };
        truckBox.transform.parent = car.transform;
        truckBox.AddComponent<BoxCollider>();
        // The camera follows the truck until the coupling retargets it to the trailer.
        cam.AddComponent<VehicleCameraController>().target = car.transform;

        GameObject trailer = new GameObject("Trailer") { tag = "Trailer" };
        // The trailer sits at z 10, so after coupling the camera at distance 14 ends at z -4.
        trailer.transform.position = new Vector3(0, 0, 10);
        trailer.AddComponent<BoxCollider>();
        // NearZone gives a trigger with the tag Near, which couples nothing. Its collider goes
        // once the trailer couples.
        new GameObject("NearZone") { tag = "Near" }.AddComponent<BoxCollider>();
        GameObject hitch = new GameObject("JoinedPosition");
        hitch.transform.position = new Vector3(0, 0, 4);
        // The truck is moved onto this hitch, at (0, 0, 4) with yaw 10, when it couples.
        hitch.transform.rotation = Quaternion.Euler(0, 10, 0);
        GameObject parking = new GameObject("ParkingSpot");
        parking.transform.position = new Vector3(-40, 0, 120);
        parking.AddComponent<BoxCollider>();

        GameObject waypoints = new GameObject("Waypoints");
        // With Waypoints inactive, its boxes and arrow are inactive in the hierarchy, so Find
        // skips them and RunFrame runs no ArrowLook until the coupling shows them.
        waypoints.SetActive(false);
        GameObject[] boxes = new GameObject[3];
        for (int i = 0; i < boxes.Length; i++)
        {
            boxes[i] = new GameObject("Box" + i) { tag = "Box" };
            boxes[i].transform.parent = waypoints.transform;
            // The boxes sit at (0, 0, 30), (20, 0, 60) and (40, 0, 90), and only Box0's collider
            // starts enabled.
            boxes[i].transform.position = new Vector3(i * 20, 0, 30 + i * 30);
            boxes[i].AddComponent<MeshRenderer>().material = new Material { name = "grey" };
            boxes[i].AddComponent<BoxCollider>().enabled = i == 0;
        }
        GameObject arrow = new GameObject("Arrow");
        arrow.transform.parent = waypoints.transform;
        arrow.transform.localPosition = new Vector3(0, 3, 0);

        AddJoint joint = car.AddComponent<AddJoint>();
        joint.trailer = trailer.AddComponent<Rigidbody>();
        // The trailer stays kinematic until the coupling releases it.
        joint.trailer.isKinematic = true;
        joint.joinedPosition = hitch;
        joint.target = trailer;
        joint.anchoPosition = new Vector3(0, 0.5f, -3);
        joint.distance = 14;
        joint.waypoints = waypoints;
        // TrailerScript and the course stay disabled until the coupling enables them.
        car.AddComponent<TrailerScript>().enabled = false;
        WayPointChange course = car.AddComponent<WayPointChange>();
        course.enabled = false;
        course.wayPoints = boxes;
        course.greenMaterial = new Material { name = "green" };
        course.parking = parking;
        course.arrow = arrow.AddComponent<ArrowLook>();
        return joint;
    }

    // The contact of the truck's "Box" collider with an untagged wall.
    public static Collision Crash() => new Collision { contacts = new[] { new ContactPoint
        { thisCollider = GameObject.Find("TruckBox").GetComponent<BoxCollider>(), otherCollider = new GameObject("Wall").AddComponent<BoxCollider>() } } };
}
