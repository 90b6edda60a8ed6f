using UnityEngine;

/// <summary>
/// The game's three scenes, built in code where Unity would load its scene files: the objects the
/// scripts look up by name or are handed in public fields, wired as the scripts expect.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register(0, "Menu", Menu);
        Host.Register(1, "2Levels", Levels);
        Host.Register(2, "Track", Track);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static void Menu()
    {
        Make("MainMenu").AddComponent<MainMenuEffects>();
        Make("Play");
        Make("RateUs");
        Make("exit");
        Make("logo").transform.localScale = Vector3.zero;
        Make("MainBox").transform.localPosition = new Vector3(0, 15, 0);
    }

    static void Levels()
    {
        Make("GameManager").AddComponent<GameManager>();
        GameObject loading = Make("LoadingMenu", null, false);
        Make("Bar", loading).AddComponent<tk2dClippedSprite>();
        GameObject levels = Make("Levels");
        // BookReadingScript starts first: its Start clears the line that LevelsEffects.Start picks.
        levels.AddComponent<BookReadingScript>();
        levels.AddComponent<LevelsEffects>().loadingMenu = loading;
        for (int i = 1; i <= 10; i++)
        {
            Make("level" + i).AddComponent<BoxCollider>().transform.localScale = Vector3.zero;
            Make("lock" + i);
        }
        Make("AutoTyping").AddComponent<tk2dTextMesh>();
        Make("okBtn");
        Make("backBtn");
    }

    static void Track()
    {
        Make("GameManager").AddComponent<GameManager>();
        GameObject controls = Make("Controls");
        tk2dSprite fade = Make("Fader").AddComponent<tk2dSprite>();
        fade.color = new Color(0, 0, 0, 0);
        Make("Timer");
        Make("pause");
        GameObject complete = Make("LevelComplete");
        complete.transform.localPosition = new Vector3(0, 15, 0);
        Make("nextbtn", complete);
        Make("GameOver").transform.localPosition = new Vector3(0, 15, 0);

        GameObject van = Make("NewsVan");
        van.AddComponent<Rigidbody>();
        van.AddComponent<hurdleDectecter>();
        Collider col = Make("Colliders", van).AddComponent<BoxCollider>();
        GameObject cam = Make("RCCCamera");
        cam.AddComponent<RCCCamManager>();

        GameObject track = Make("Track");
        trackGameObjects game = track.AddComponent<trackGameObjects>();
        game.bus = van;
        game.col = col;
        game.rccCam = cam;
        game.controls = controls;
        game.fade = fade;

        GameObject parking = Make("PakingPoint");
        parking.transform.localPosition = new Vector3(0, 0, 100);
        parking.AddComponent<BoxCollider>();
        moveParking bob = parking.AddComponent<moveParking>();
        bob.yPos = 2;
        bob.time2Complete = 1;
        collisionDetector win = parking.AddComponent<collisionDetector>();
        win.track = track;
        win.rcccam = cam;
        win.PumpAnim = Make("PumpAnim", null, false);
        win.stars = new GameObject[3];
        for (int i = 0; i < 3; i++) win.stars[i] = Make("star" + (i + 1), null, false);
        win.reporter = Make("reporter", null, false);
        Make("reporterWalk", win.reporter);
        win.levelHurdle = new GameObject[12];
        for (int i = 0; i < 12; i++) win.levelHurdle[i] = Make("levelHurdle" + i, null, false);
        Make("reporters", win.levelHurdle[7]);
        Make("crowd", win.levelHurdle[7], false);

        GameObject delivery = Make("DeliveryPoint");
        delivery.transform.localPosition = new Vector3(100, 0, 0);
        delivery.AddComponent<BoxCollider>();
        deliveryPoint stop = delivery.AddComponent<deliveryPoint>();
        stop.rcccam = cam;
        stop.buildingFire = Make("buildingFire", null, false);
        stop.firstAccident = Make("firstAccident", null, false);

        Make("Arrow").AddComponent<ArrowLookAt>();
        GameObject points = Make("CheckPoints");
        for (int i = 1; i <= 3; i++)
        {
            GameObject point = Make("CheckPoint" + i, points, i == 1);
            point.transform.localPosition = new Vector3(0, 0, 25 * i);
            point.transform.localEulerAngles = new Vector3(0, 30 * i, 0);
            point.AddComponent<countPoints>();
            point.AddComponent<BoxCollider>();
        }
        Make("collectSound").AddComponent<AudioSource>();
        Make("Hurdle").tag = "hurdle";
        Make("TrafficCar").tag = "TrafficCar";

        GameObject truck = Make("FireTruck");
        truck.AddComponent<Rigidbody>();
        Make("Colliders", truck).AddComponent<BoxCollider>();
        GameObject water = Make("waterParticles");
        water.AddComponent<ParticleSystem>();
        ParticleSystem[] jets = new ParticleSystem[3];
        for (int i = 0; i < 3; i++) jets[i] = Make("jet" + (i + 1), water).AddComponent<ParticleSystem>();
        truck.AddComponent<fireTruckData>().waterParticles = water;
        Hose hose = truck.AddComponent<Hose>();
        hose.hoseWaterSystems = jets;
        hose.systemRenderer = water.AddComponent<Renderer>();
        GameObject tank = Make("WaterTank");
        tank.AddComponent<waterFilling>();
        tank.AddComponent<BoxCollider>();
        Make("waterRefillTxt").AddComponent<tk2dSprite>().transform.localScale = Vector3.zero;

        GameObject roller = Make("RoadRoller");
        roller.AddComponent<Rigidbody>();
        Make("Colliders", roller).AddComponent<BoxCollider>();
        GameObject patches = Make("CementPatches");
        for (int i = 1; i <= 18; i++)
        {
            GameObject patch = Make("patch" + i, patches, i <= 3);
            patch.AddComponent<makeCementTexture>();
            patch.AddComponent<BoxCollider>();
        }

        Make("WolfTrigger").AddComponent<colliderController>();
        Make("STANDARD_WOLF3");
        GameObject beacon = Make("Beacon");
        beacon.AddComponent<tk2dSprite>();
        beacon.AddComponent<BlinkEffect>();
        Make("HintArrow").AddComponent<pointArrow>().name = "HintArrow";
    }
}
