// The scenes, built in code in place of Unity's scene files: each builder places the scripts on the
// named objects and wires their fields. The names are what commands and tests use.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Player.Frame once a pending scene is switched in, and every GameObject
/// it creates joins Player.objects, so nothing built here outlives the next scene change.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Player.scenes["Splash"] = () => Make("Splash").AddComponent<Splash>();
        Player.scenes["Main Menu"] = MainMenu;
        Player.scenes["Test"] = Test;
        Player.scenes["GameOver"] = GameOver;
    }

    /// <summary>
    /// The tag is set before the object is deactivated. The parent link makes a child's
    /// activeInHierarchy follow its parent, so children of an inactive object stay hidden whatever
    /// their own flag says.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.SetActive(active);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>
    /// Names count up from first. Make("Car", 0, 5, ...) gives Car0 to Car4, and Make("Level", 1,
    /// 10, ...) gives Level1 to Level10, in that order in the returned array.
    /// </summary>
    static GameObject[] Make(string prefix, int first, int count, bool active, GameObject parent = null) =>
        Enumerable.Range(first, count).Select(i => Make(prefix + i, active, parent)).ToArray();

    static Text MakeText(string name, GameObject parent = null, bool active = true) => Make(name, active, parent).AddComponent<Text>();

    /// <summary>
    /// length sets how long isPlaying stays true after Play: 300 s for the music, 0.5 s for the
    /// click.
    /// </summary>
    static AudioSource MakeSound(string name, float length)
    {
        var sound = Make(name).AddComponent<AudioSource>();
        sound.length = length;
        return sound;
    }

    /// <summary>
    /// size is the full extent centred on position, so a box of size (20, 4, 2) at z 200 spans z
    /// 199 to 201. A box is a trigger unless the caller passes false.
    /// </summary>
    static GameObject MakeBox(string name, Vector3 position, Vector3 size, string tag, bool trigger = true)
    {
        GameObject box = Make(name, tag: tag);
        box.transform.position = position;
        var collider = box.AddComponent<Collider>();
        (collider.size, collider.isTrigger) = (size, trigger);
        return box;
    }

    static void MainMenu()
    {
        AudioSource music = MakeSound("Music", 300), click = MakeSound("Click", 0.5f);
        // The click sound's own object carries the Button_Sound script, wired to that same source.
        click.gameObject.AddComponent<Button_Sound>().sound = click;
        var canvas = Make("Canvas").AddComponent<CanvasManager>();
        GameObject loading = Make("Loading", false), menu = Make("Start Menu");
        Text score = MakeText("Score", menu);
        // Vehicle, VehicleScript and Level start inactive, so the scripts on them and on their
        // children are neither awoken nor started until they are activated. Exit is hidden under
        // the active Start Menu.
        GameObject exit = Make("Exit", false, menu), vehicle = Make("Vehicle", false), vehicleScript = Make("VehicleScript", false), level = Make("Level", false);
        (canvas.menu, canvas.level, canvas.vehicle, canvas.loadingScreen, canvas.mainMenuSound) = (menu, level, vehicle, loading, music);
        var menuManager = Make("MenuManager").AddComponent<MenuManager>();
        (menuManager.Loading, menuManager.Exit, menuManager.Menu, menuManager.Vehicle, menuManager.Vehicle_Script, menuManager.score) = (loading, exit, menu, vehicle, vehicleScript, score);

        Text cash = MakeText("Cash", vehicle);
        cash.gameObject.AddComponent<MenuCashView>().cash = cash;
        var next = Make("Next", true, vehicle).AddComponent<Button>();
        GameObject locked = Make("Locked", false, vehicle), noMoney = Make("NoMoney", false, vehicle), browser = Make("CarSelection", true, vehicle);
        var carSelection = browser.AddComponent<CarSelection>();
        (carSelection.previousButton, carSelection.nextButton) = (Make("CarPrevious", true, browser), Make("CarNext", true, browser));
        carSelection.cars = Make("Panel", 0, 5, false, browser);

        var shop = vehicleScript.AddComponent<VehicleSelection>();
        shop.cars = Make("Car", 0, 5, false, vehicleScript);
        // Each of Car0 to Car4 gets its own VehicleRotate, but all of them start inactive.
        foreach (GameObject car in shop.cars) car.AddComponent<VehicleRotate>();
        shop.specs = Make("Spec", 0, 5, false, vehicleScript);
        shop.prices = new[] { 1000, 2000, 3000, 4000 };
        (shop.nextButton, shop.lockedImage, shop.insufficientMoney) = (next, locked, noMoney);

        // Level1 to Level10 are active themselves but sit under the inactive Level. Each button
        // starts not interactable and also gets an Image.
        GameObject[] levels = Make("Level", 1, 10, true, level);
        foreach (GameObject button in levels)
        {
            button.AddComponent<Button>().interactable = false;
            button.AddComponent<Image>();
        }
        GameObject levelManager = Make("LevelManager");
        levelManager.AddComponent<LevelManager>().loadingScreen = loading;
        // Loading and loadingScreen both get the same Loading object that LevelManager holds.
        var levelScript = level.AddComponent<LevelScript>();
        (levelScript.Level, levelScript.Loading, levelScript.loadingScreen) = (level, loading, loading);
        levelScript.levelButton = levels.Select(l => l.GetComponent<Button>()).ToArray();
        var levelNumbers = level.AddComponent<LevelNumbers>();
        (levelNumbers.levels, levelNumbers.levelManager) = (levels, levelManager);
    }

    /// <summary>Levels 0 to 9 lie 1000 apart along x; level 0 also holds the pads, the bombs and a fail zone.</summary>
    static void Test()
    {
        RenderSettings.skybox = new Material { name = "Sky" };
        // The ground is a solid box whose top lies at y 0 (centre -0.5, height 1). Cars are solid
        // too, and the player raises OnTriggerEnter only when one of a pair is a trigger, so car
        // and ground never raise it.
        MakeBox("Ground", new Vector3(0, -0.5f, 0), new Vector3(100000, 1, 100000), "Ground", false);
        Text timer = MakeText("Timer"), won = MakeText("WonText"), airTime = MakeText("AirTime", null, false), airTimeFinish = MakeText("AirTimeFinish");
        GameObject pause = Make("Pause"), panel = Make("PausePanel", false), loading = Make("Loading", false);
        AudioSource music = MakeSound("Music", 300);
        var cars = new GameObject[5];
        for (int i = 0; i < cars.Length; i++)
        {
            // Each car is a solid 2 by 1 by 4 box tagged Cars. It is deactivated at once, so it
            // takes no part in triggers and its scripts don't run until something activates it.
            cars[i] = MakeBox("Car" + i, new Vector3(0, 0, 0), new Vector3(2, 1, 4), "Cars", false);
            cars[i].SetActive(false);
            cars[i].AddComponent<Rigidbody>();
            cars[i].AddComponent<RCC_CarControllerV3>();
            var angle = cars[i].AddComponent<CarFixedAngle>();
            (angle.airTxt, angle.airTextFinish, angle.speed) = (airTime, airTimeFinish, 90);
            (angle.forwardBoost, angle.upBoost) = (new Vector3(0, 0, 30), new Vector3(0, 20, 5));
            // The Nitro object is shared: CarFixedAngle gets it as particlePosition and
            // NosIndication as nosIndicator.
            angle.particlePosition = Make("Nitro" + i, false, cars[i]);
            cars[i].AddComponent<NosIndication>().nosIndicator = angle.particlePosition;
        }
        GameObject[] spawns = Make("Spawn", 0, 10, true), afterBurners = Make("AfterBurner", 0, 10, false);
        for (int i = 0; i < 10; i++)
        {
            // Level i's spawn lies 1000·i along x. Spawn3 sits at (3000, 0.5, 0), half a car's
            // height above the ground's top.
            spawns[i].transform.position = new Vector3(1000 * i, 0.5f, 0);
            // Each finish is a trigger tagged Finish, 200 ahead of its spawn. Finish3 spans x 2990
            // to 3010 and z 199 to 201, and its wonNumber is 3.
            var finish = MakeBox("Finish" + i, new Vector3(1000 * i, 1, 200), new Vector3(20, 4, 2), "Finish").AddComponent<Won>();
            (finish.won, finish.timeText, finish.loading, finish.pause, finish.wonNumber) = (won, timer.gameObject, loading, pause, i);
        }
        var pad = new Vector3(20, 4, 2);
        // Only level 0 has pads: one 20 by 4 by 2 trigger every 20 along z from 20 to 80, each
        // tagged with its own name.
        foreach (var (name, z) in new[] { ("ForwardBoost", 20), ("UpBoost", 40), ("Boost", 60), ("SpecialBoost", 80) })
            MakeBox(name, new Vector3(0, 1, z), pad, name);
        GameObject stand = Make("BombStand");
        stand.transform.position = new Vector3(0, 1, 100);
        // Bomb is a child of BombStand, so destroying the stand also removes the bomb from the
        // scene at the end of that frame.
        GameObject bomb = MakeBox("Bomb", new Vector3(0, 1, 100), pad, "BomB");
        bomb.transform.parent = stand.transform;
        bomb.AddComponent<Destroy>().time = timer;
        MakeBox("BombA", new Vector3(0, 1, 120), pad, "BomBA").AddComponent<Destroy>().time = timer;
        // The fail zone lies 30 behind level 0's spawn and is untagged.
        MakeBox("FailZone", new Vector3(0, 1, -30), pad, "Untagged").AddComponent<LevelFailed>();
        // Explosion has no collider and sits 1000 below the ground. Its tag lets
        // FindGameObjectWithTag find it while it is active.
        Make("Explosion", tag: "Explosion").transform.position = new Vector3(0, -1000, 0);

        GameObject track = Make("Track");
        var levelCar = track.AddComponent<LevelCar>();
        (levelCar.selectedCars, levelCar.levels) = (cars, spawns.Select(s => s.transform).ToArray());
        var selection = track.AddComponent<LevelSelection>();
        (selection.time, selection.cars, selection.levels, selection.afterBurner, selection.gamePlaySound) = (timer, cars, spawns, afterBurners, music);
        track.AddComponent<SkyBox>().snow = new Material { name = "Snow" };

        GameObject camera = Make("Camera");
        camera.transform.position = new Vector3(0, 5, -15);
        var follow = camera.AddComponent<CameraPos>();
        follow.Carr = cars.Select(c => c.transform).ToArray();
        (follow.x_OffSet, follow.y_OffSet, follow.z_OffSet, follow.cameraSpeed) = (0, 3, -10, 2);

        var levelPause = Make("PauseMenu").AddComponent<LevelPause>();
        (levelPause.pause, levelPause.panel) = (pause, panel);
        Make("LevelManager").AddComponent<LevelManager>().loadingScreen = loading;
    }

    static void GameOver()
    {
        // global:: is needed because inside Scenes the bare name GameOver means this method, not
        // the component class.
        var gameOver = Make("GameOver").AddComponent<global::GameOver>();
        GameObject complete = Make("CompletePanel", false), failed = Make("FailedPanel", false);
        (gameOver.levelComplete, gameOver.levelFailed) = (complete, failed);
        (gameOver.lc_earnings, gameOver.lc_time) = (MakeText("CompleteEarnings", complete), MakeText("CompleteTime", complete));
        (gameOver.lf_earnings, gameOver.lf_time) = (MakeText("FailedEarnings", failed), MakeText("FailedTime", failed));
        // In canvas the complete buttons come first and the failed buttons second, and both groups
        // start inactive.
        Make("CheckLevel").AddComponent<CheckLevelC_F>().canvas = new[] { Make("CompleteButtons", false), Make("FailedButtons", false) };
        GameObject loading = Make("Loading", false);
        Make("LevelManager").AddComponent<LevelManager>().loadingScreen = loading;
    }
}
