using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The TpsLevel scene: the intro flight before a non-tutorial mission. The drone flies forward and
// turns with the tilt or a finger while the mission's radio lines play, then the mission's own
// scene loads.
public static class TpsLevelScene
{
    public static void Build()
    {
        // The mission's voice dialogue is instantiated under the managers by TPSManager.
        var managers = Make("Managers");
        Add<DataContainer>(Make("DataContainer", managers));
        Add<MissionManager>(Make("MissionManager", managers));
        Add<LanguageManager>(Make("LanguageManager", managers));
        Add<SaveManager>(Make("SaveManager", managers));

        // The flight rig: the parent moves and yaws; the drone model's nose lies along its -x, so
        // the body is turned a quarter round to face forward and banks about its x.
        var flight = Make("Flight");
        flight.transform.position = new Vector3(0f, 60f, 0f);
        var body = Make("Body", flight);
        body.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        var camera = Make("Camera", flight);
        camera.transform.localPosition = new Vector3(0f, 3f, -10f);
        camera.transform.localEulerAngles = new Vector3(12f, 0f, 0f);
        Add<Camera>(camera);
        const float flightSpeed = 20f;
        // The older steering script steers the same rig; TPSManager replaced it, so the scene keeps
        // it switched off (both on would fly the drone twice as fast and fight over its turn).
        Add<TPSCameraController>(flight,
            "FlightSpeed", flightSpeed,
            "_parentTransform", flight.transform,
            "_droneBodyTransform", body.transform,
            "_cameraTransform", camera.transform).enabled = false;

        // The sticks: tilting the device, or a finger held and moved from where it touched.
        Add<Gyrostick>(Make("Gyrostick"));
        Add<DynamicJoystick>(Make("Joystick"));

        var canvas = UI("Canvas", null);
        var tutorial = Inactive(UI("TutorialImage", canvas));
        Image(tutorial, "Icon", "TiltPhone");
        Add<TPSTutorialImage>(tutorial);
        var skip = Inactive(Button(canvas, "Skip", Words("SkipIntro", "Skip", "تخطَّ")));
        Add<TPSStartGameButton>(skip);
        var filter = Image(canvas, "Filter", "Filter");
        filter.color = new Color(0f, 0f, 0f, 0f);
        var loading = Inactive(Image(canvas, "LoadingImage", "LoadingBackground").gameObject);
        Localized(loading, "Text", Words("Loading", "Loading...", "جارٍ التحميل..."));

        var manager = Make("TPSManager", managers);
        Add<TPSManager>(manager,
            "skipButton", skip,
            "loadingImage", loading,
            "tutorialImage", tutorial,
            "managersParent", managers.transform,
            "_startMissionSound", Sound(manager, "StartMission", 1.5f),
            "filter", filter,
            "_parentTransform", flight.transform,
            "_droneBodyTransform", body.transform,
            "_cameraTransform", camera.transform,
            "FlightSpeed", flightSpeed,
            "skipButtonRevealTime", 3f);
    }
}
