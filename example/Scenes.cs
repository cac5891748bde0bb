// The game's four scenes, built in code the way the engine would load them: 0 the menu, 1 the
// endless race, 2 the challenge race, 3 "teach", the tutorial. Prefabs lie under an inactive object.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Inactive root holding the templates of the race scene being built. Race sets it, and EndRace
    /// hands its children to the pool.
    /// </summary>
    private static GameObject prefabs;
    /// <summary>
    /// Set by Race and read by the later helpers (RunningUI, PauseUI, FailUI, Tracks and EndRace),
    /// so Race must be called before any of them.
    /// </summary>
    private static RaceUIManager raceUI;
    private static MotorbikeSimu bike;
    private static ObjectPool pool;
    private static GameObject[] motos;

    /// <summary>
    /// Registration order gives the indices Engine.Load uses: 0 menu, 1 race, 2 challenge, 3 teach.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("menu", Menu);
        Engine.AddScene("race", Endless);
        Engine.AddScene("challenge", Challenge);
        Engine.AddScene("teach", Teach);
    }

    /// <summary>
    /// Position is set after parenting, so z is measured along the parent. That is how triggers and
    /// spline points are placed along a road. The active flag is applied last.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent = null, bool active = true, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(0, 0, z);
        go.SetActive(active);
        return go;
    }

    private static T Obj<T>(string name, GameObject parent = null, bool active = true, float z = 0) where T : Component, new()
    {
        return Obj(name, parent, active, z).AddComponent<T>();
    }

    /// <summary>
    /// Panels start hidden unless asked otherwise, so only each scene's entry panel shows at load.
    /// </summary>
    private static GameObject Panel(string name, GameObject parent, bool active = false)
    {
        GameObject panel = Obj(name, parent, active);
        panel.AddComponent<UIPanel>();
        return panel;
    }

    private static T Panel<T>(string name, GameObject parent) where T : Component, new()
    {
        return Panel(name, parent).AddComponent<T>();
    }

    // Buttons given as "Name:Method", each sending its method to the target.
    private static GameObject Buttons(GameObject parent, GameObject target, params string[] buttons)
    {
        // Each entry needs a colon. The text before the first colon names the button, and the text
        // after it names the method. The parent is returned, so a call can be assigned straight to
        // a panel field.
        foreach (string button in buttons)
            Button(button.Split(':')[0], parent, target, button.Split(':')[1]);
        return parent;
    }

    private static GameObject Button(string name, GameObject parent, GameObject target, string method)
    {
        UIButtonMessage message = Obj<UIButtonMessage>(name, parent);
        message.target = target;
        message.functionName = method;
        return message.gameObject;
    }

    // Fills the component's empty UI fields with new children named after them.
    private static T Fill<T>(T component, GameObject parent = null) where T : Component
    {
        // Walks the component's public fields and fills only those that are null and of type
        // GameObject, Transform, UILabel, UISprite or UISlider. Each gets a new child named after
        // the field, placed under the given parent or else the component's own object. Fields set
        // beforehand are kept, so callers set the ones needing special setup before calling Fill.
        Type[] filled = { typeof(UILabel), typeof(UISprite), typeof(UISlider) };
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            Type type = field.FieldType;
            if (field.GetValue(component) != null || type != typeof(GameObject) && type != typeof(Transform) && !filled.Contains(type))
                continue;
            GameObject child = Obj(field.Name, parent ?? component.gameObject);
            // The component type is known only at run time, so the generic AddComponent is built
            // and invoked through reflection.
            field.SetValue(component, type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform
                : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(child, null));
        }
        return component;
    }

    /// <summary>
    /// A collider at distance z along the parent, which the hit and leave commands can reach.
    /// </summary>
    private static GameObject Trigger(string name, GameObject parent, float z)
    {
        GameObject trigger = Obj(name, parent, true, z);
        trigger.AddComponent<Collider>();
        return trigger;
    }

    private static SplineController Spline(GameObject parent, float gap)
    {
        SplineController spline = Obj<SplineController>("Spline", parent);
        // Twelve points, a gap apart, starting half a gap in. With gap 4 they lie at 2, 6 … 46;
        // with gap 10, at 5, 15 … 115.
        spline.points = Enumerable.Range(0, 12).Select(i => Obj("Point" + i, spline.gameObject, true, gap / 2 + i * gap).transform).ToArray();
        return spline;
    }

    private static void Coin(GameObject parent, float z)
    {
        CoinController coin = Trigger("Coin", parent, z).AddComponent<CoinController>();
        coin.score = 10;
        coin.coinObj = Obj("CoinModel", coin.gameObject);
    }

    private static GameObject Recycled(string name, bool destroy)
    {
        // The active flag equals destroy. Destroy-mode templates are active and auto-destroyed.
        // The others start inactive and recycle after 2 seconds.
        RecycleController recycle = Obj<RecycleController>(name, prefabs, destroy);
        recycle.autoRecycle = !destroy;
        recycle.autoDestroy = destroy;
        recycle.recycleTime = 2;
        return recycle.gameObject;
    }

    private static void MoreMoney(GameObject parent)
    {
        MoreMoneyPanel money = Obj<MoreMoneyPanel>("MoreMoney", parent);
        // The dialog's Close button messages the MoreMoney object, not the dialog.
        money.dialog = Buttons(Panel("MoreMoneyDialog", money.gameObject, true), money.gameObject, "Close:OnClose");
    }

    private static GameObject Levels<T>(GameObject panel) where T : MissionItem, new()
    {
        // Three levels with unlock prices 0, 100 and 200. Play and Unlock message the item itself,
        // and Fill then creates any remaining UI fields of the item type.
        for (int i = 0; i < 3; i++)
        {
            T item = Obj<T>("Level" + i, panel);
            item.levelIndex = i;
            item.unlockPrice = i * 100;
            item.playButton = Button("Play", item.gameObject, item.gameObject, "OnPlay");
            item.unlockButton = Button("Unlock", item.gameObject, item.gameObject, "Unlock");
            Fill(item);
        }
        return panel;
    }

    private static void Menu()
    {
        UICamera.currentCamera = Obj<Camera>("UICamera");
        Camera camera = Obj<Camera>("MenuCamera");
        // The MainCamera tag lets Camera.main, and so Host.Show, find this camera.
        camera.gameObject.tag = "MainCamera";
        // Fill puts the point children under a separate CameraPoints object. The character and car
        // points are then placed at x 5 and x 10.
        UICameraController cameraController = Fill(camera.gameObject.AddComponent<UICameraController>(), Obj("CameraPoints"));
        cameraController.characterPoint.position = new Vector3(5, 0, 0);
        cameraController.carPoint.position = new Vector3(10, 0, 0);

        UIManager ui = Obj<UIManager>("UI");
        GameObject u = ui.gameObject;
        // Buttons message the UI object, whose UIManager switches panels. Only MainPanel starts
        // active.
        ui.m_MainPanel = Buttons(Panel("MainPanel", u, true), u, "Start:MainToCharacter", "Challenge:MainToChallenge", "Options:MainToOption",
            "Shop:MainToShop", "Stats:MainToStat", "Help:MainToHelp", "About:MainToAbout", "MoreGames:MainToMoreGame", "HomePage:OpenHomePage", "RateUs:RateUs");
        CharacterPanel characters = Panel<CharacterPanel>("CharacterPanel", u);
        ui.m_CharacterPanel = Buttons(characters.gameObject, u, "Back:CharacterToMain", "Next:CharacterToCar");
        // Lock overlay for character 1, costing 50. CharacterPanel hides it on enable when the
        // save marks that character unlocked.
        CharacterUnlock locked = Obj<CharacterUnlock>("Locked", ui.m_CharacterPanel);
        locked.index = 1;
        locked.price = 50;
        // Unlock and Cancel message the CharacterPanel object.
        characters.unlockPanel = Buttons(Panel("UnlockPanel", ui.m_CharacterPanel), ui.m_CharacterPanel, "Unlock:OnUnlock", "Cancel:OnCancel");
        characters.priceLabel = Obj<UILabel>("Price", characters.unlockPanel);
        ui.m_CarPanel = Buttons(Panel("CarPanel", u), u, "Back:CarToCharacter", "Go:OnRaceStart");
        OptionPanel options = Panel<OptionPanel>("OptionPanel", u);
        ui.m_OptionPanel = Buttons(options.gameObject, u, "Back:OptionToMain");
        options.slider = Obj<UISlider>("Volume", ui.m_OptionPanel);
        // The slider reports to OptionPanel through OnSliderChange. The slide command sets the
        // value directly.
        options.slider.eventReceiver = ui.m_OptionPanel;
        options.slider.functionName = "OnSliderChange";
        ui.m_ShopPanel = Buttons(Panel("ShopPanel", u), u, "Back:ShopToMain");
        ui.m_ChanllengePanel = Levels<MissionItem>(Buttons(Panel("ChallengePanel", u), u, "Back:ChallengeToMain"));
        ui.m_statPanel = Fill(Panel<StatPanel>("StatPanel", u)).gameObject;
        Buttons(ui.m_statPanel, u, "Back:StatToMain");
        ui.exitPanel = Panel<ExitPanel>("ExitPanel", u).gameObject;
        // Cancel and Exit message the exit panel itself, not the UI object.
        Buttons(ui.exitPanel, ui.exitPanel, "Cancel:OnCancel", "Exit:OnExit");
        ui.aboutPanel = Buttons(Panel("AboutPanel", u), u, "Back:AboutToMain");
        ui.helpPanel = Buttons(Panel("HelpPanel", u), u, "Back:HelpToMain");
        ui.moreGamePanel = Buttons(Panel("MoreGamePanel", u), u, "Back:MoreGameToMain");
        ui.m_LoadingPanel = Panel("LoadingPanel", u);
        // Runs after every explicit panel is assigned, so it only fills UIManager fields still
        // left empty.
        Fill(ui);
        MoreMoney(u);
    }

    // What every race scene holds: the bike, the cameras, the sounds, the pool and the race UI.
    private static void Race(params string[] bikeModels)
    {
        UICamera.currentCamera = Obj<Camera>("UICamera");
        // Kept inactive at the root, so templates beneath it stay inactive until cloned.
        prefabs = Obj("Prefabs", null, false);
        GameObject explosion = Recycled("Explosion", true);

        bike = Obj<MotorbikeSimu>("Bike");
        GameObject b = bike.gameObject;
        b.layer = LayerMask.NameToLayer("Player");
        bike.speed = 10;
        bike.accelerateSpeed = 20;
        bike.energySpeed = 10;
        bike.hitDamage = 40;
        b.AddComponent<Collider>();
        b.AddComponent<PlayerTrigger>();
        // The same explosion template goes to the bike and to CompeteManager.
        b.AddComponent<ExplosionForceController>().explosionForceObject = explosion;
        Obj<AccelerateFireController>("Flame", b).gameObject.AddComponent<Renderer>();
        Obj<WheelRotate>("Wheel", b).m_Speed = 360;
        // One child per model name. The endless race passes none.
        motos = bikeModels.Select(model => Obj(model, b)).ToArray();

        Animation clips = Obj<Animation>("MainCamera");
        clips.gameObject.tag = "MainCamera";
        clips.AddClip("Camera 3", 1, "Camera3Over");
        clips.AddClip("Camera 2", 1, "Camera2Over");
        clips.AddClip("Camera 1", 1, "Camera1Over");
        clips.gameObject.AddComponent<Camera>();
        clips.gameObject.AddComponent<Camera3>();
        // The main camera follows the bike and carries the animation clip whose name Host.Show
        // prints.
        clips.gameObject.AddComponent<smoothfollow>().target = b.transform;
        // The end camera starts inactive and is handed to RaceEnd on the bike.
        RaceEndCamera endCamera = Obj<RaceEndCamera>("EndCamera", null, false);
        endCamera.gameObject.AddComponent<Animation>().AddClip("RaceEndWander", 5);
        b.AddComponent<RaceEnd>().endCamera = endCamera.gameObject;

        SparkParticle spark = Obj<SparkParticle>("Spark");
        spark.gameObject.AddComponent<AudioSource>();
        spark.gameObject.AddComponent<ParticleSystem>();
        SoundManager sound = Obj<SoundManager>("Sound");
        sound.coinSound = Obj<AudioSource>("CoinSound", sound.gameObject);
        sound.ringSound = Obj<AudioSource>("RingSound", sound.gameObject);
        sound.carCrashSound = Obj<AudioSource>("CrashSound", sound.gameObject);
        CompeteManager compete = Obj<CompeteManager>("Compete");
        compete.ObstacleExplosionPrefab = explosion;
        compete.obstacleCarSpeed = 5;
        compete.warnDistance = 30;
        pool = Obj<ObjectPool>("Pool");

        raceUI = Obj<RaceUIManager>("RaceUI");
        raceUI.m_CountdownPanel = Panel("Countdown", raceUI.gameObject);
        raceUI.m_CountdownSprite = Obj<UISprite>("Count", raceUI.m_CountdownPanel);
        MoreMoney(raceUI.gameObject);
    }

    // The pool knows every prefab by its name.
    private static void EndRace()
    {
        // Snapshots the direct children of Prefabs at call time. It must therefore run after every
        // template is built. Grandchildren are not included.
        pool.prefabs = Engine.Objects.Where(o => o.transform.parent == prefabs.transform).ToArray();
    }

    private static T RunningUI<T>() where T : Component, new()
    {
        // Every race scene's running panel is named RunningPanel, and its UI fields come from
        // Fill.
        T panel = Fill(Panel<T>("RunningPanel", raceUI.gameObject));
        raceUI.m_RunningPanel = panel.gameObject;
        return panel;
    }

    private static T PauseUI<T>(params string[] buttons) where T : PausePanel, new()
    {
        T pause = Panel<T>("PausePanel", raceUI.gameObject);
        GameObject p = pause.gameObject;
        pause.scoreLabel = Obj<UILabel>("Score", p);
        pause.confirmPanel = Buttons(Panel("ConfirmPanel", p), p, "Yes:BackToMainScene", "No:HideConfirm");
        // Resume and Back always follow the scene's own buttons. Back shows the confirm panel,
        // whose Yes messages BackToMainScene.
        Buttons(p, p, buttons.Concat(new[] { "Resume:Resume", "Back:ShowConfirm" }).ToArray());
        raceUI.m_PausePanel = p;
        return pause;
    }

    private static GameObject FailUI<T>(params string[] buttons) where T : FailPanel, new()
    {
        raceUI.m_FailPanel = Panel("FailPanel", raceUI.gameObject);
        raceUI.m_FailPanel.AddComponent<T>();
        // Fail buttons message the fail panel itself.
        return Buttons(raceUI.m_FailPanel, raceUI.m_FailPanel, buttons);
    }

    private static void Endless()
    {
        Race();
        RunningPanel running = RunningUI<RunningPanel>();
        running.coinScaleLength = 0.3f;
        running.coinScaleSize = 1.5f;
        // Fill creates the resurrect and stats windows among the panel's empty fields. The stats
        // window starts hidden.
        FailPanel fail = Fill(FailUI<FailPanel>().GetComponent<FailPanel>());
        fail.statsWindow.SetActive(false);
        Buttons(fail.resurrectWindow, fail.gameObject, "Resurrect:Resurrect");
        Buttons(fail.statsWindow, fail.gameObject, "Back:BackToMainScene");
        PauseUI<PausePanel>();

        Obj<RoadManager>("RoadManager").roadTags = new[] { "Road" };
        GameObject start = Obj("StartRoad");
        MapManager map = start.AddComponent<MapManager>();
        // The start road and the road template share one layout: spline points 2 to 46 and an end
        // point at z 48.
        map.frontSplineController = Spline(start, 4);
        map.startPoint = Obj("EndPoint", start, true, 48).transform;
        Obj<PlayerSpotController>("Spot", start).firstSpline = map.frontSplineController;

        GameObject road = Obj("Road", prefabs, false);
        StreetUtil street = road.AddComponent<StreetUtil>();
        RoadUtil roadUtil = road.AddComponent<RoadUtil>();
        street.myRoadUtil = roadUtil;
        street.showObstacle = true;
        street.endPoint = Obj("EndPoint", road, true, 48).transform;
        roadUtil.m_SplineController = Spline(road, 4);
        roadUtil.startPoint = Obj("StartPoint", road).transform;
        roadUtil.carTags = new[] { "Car" };
        roadUtil.carIndexes = new[] { 2 };
        roadUtil.carShifts = new[] { 1.5f };
        // Along the road: coins at 10 and 14, the block at 20, the ring at 30, the stage at 38 and
        // the RoadEnd-tagged trigger at 46.
        Trigger("End", road, 46).tag = "RoadEnd";
        Coin(road, 10);
        Coin(road, 14);
        BlockController block = Trigger("Block", road, 20).AddComponent<BlockController>();
        block.blockObj = Obj("BlockModel", block.gameObject);
        Trigger("Ring", road, 30).AddComponent<CircleController>();
        Trigger("Stage", road, 38).AddComponent<StageTrigger>();

        ObstacleController car = Obj<ObstacleController>("Car", prefabs, false);
        GameObject c = car.gameObject;
        c.AddComponent<Collider>();
        Obj<Car13Trigger>("Car13", c).obstacleController = car;
        Obj<ObstacleFrontEndTrigger>("Front", c);
        Obj<ObstacleSideTrigger>("Side", c);
        QuaternionTest tilt = Obj<QuaternionTest>("Tilt", c);
        tilt.self = c.transform;
        tilt.other = Obj("Shadow", c).transform;
        CharacterUtils rider = Obj<CharacterUtils>("Rider", c);
        car.m_CharacterUtil = rider;
        rider.m_CarModel = c.transform;
        rider.m_CharacterAnimations = new[] { "ani_man_moto01", "ani_woman_moto01" }.Select(clip =>
        {
            // Each animation object is named by the middle part of its clip name, so
            // "ani_man_moto01" gives "man".
            Animation animation = Obj<Animation>(clip.Split('_')[1], rider.gameObject);
            animation.AddClip(clip, 1);
            return animation;
        }).ToArray();
        rider.m_CharacterModels = Enumerable.Range(0, 8).Select(i => Obj("Character" + i, rider.gameObject)).ToArray();
        Fill(Recycled("Car_dead", false).AddComponent<DeadObstacle>());
        Recycled("Block_dead", false);
        EndRace();
    }

    private static void Challenge()
    {
        // Challenge and teach give the bike Moto0 and Moto1, which Tracks passes on as motos.
        Race("Moto0", "Moto1");
        RunningUI<FixedRaceRunningPanel>();
        FailUI<FixedRaceFailPanel>("RunAgain:RunAgain", "Back:BackToMainScene");
        Buttons(raceUI.m_FailPanel, raceUI.gameObject, "Challenge:FailToChallenge");
        PauseUI<FixedRacePausePanel>("RunAgain:RunAgain");
        MissionCompletePanel complete = Fill(Panel<MissionCompletePanel>("MissionCompletePanel", raceUI.gameObject));
        complete.winObj.AddComponent<AudioSource>();
        complete.winObj.AddComponent<WinSound>();
        raceUI.missionCompletePanel = Buttons(complete.gameObject, complete.gameObject, "RunAgain:RunAgain", "Back:BackToMainScene");
        Buttons(complete.gameObject, raceUI.gameObject, "Challenge:CompleteToChallenge");
        raceUI.challengePanel = Levels<FixedRaceMissionItem>(Panel("ChallengePanel", raceUI.gameObject));
        raceUI.challengeBackMessage = Button("Back", raceUI.challengePanel, raceUI.gameObject, null).GetComponent<UIButtonMessage>();

        Recycled("Barrier_dead", false);
        // Three tracks. Track i has gold, silver and bronze limits of 8+i, 10+i and 12+i seconds
        // (Track2 has 10, 12 and 14) and pays 30, 20 or 10 coins. Each holds a barrier at 50, a
        // coin at 30 and the finish at 118.
        Tracks(Enumerable.Range(0, 3).Select(i =>
        {
            GameObject track = Track("Track" + i);
            TrackController timing = track.AddComponent<TrackController>();
            timing.timeLimitGold = 8 + i;
            timing.timeLimitSilver = 10 + i;
            timing.timeLimitBronze = 12 + i;
            timing.goldCoin = 30;
            timing.silverCoin = 20;
            timing.bronzeCoin = 10;
            Trigger("Finish", track, 118).AddComponent<FixedRaceEndTrigger>();
            Trigger("Barrier", track, 50).AddComponent<FixedRaceObstacleController>();
            Coin(track, 30);
            return track;
        }).ToArray());
    }

    // The challenge tracks, one chosen and spawned by the scene manager with the saved car's model.
    private static void Tracks(GameObject[] levels)
    {
        // Calls EndRace, so every track template must already sit under Prefabs.
        FixedRaceSceneManager tracks = Obj<FixedRaceSceneManager>("Tracks");
        tracks.motos = motos;
        tracks.levels = levels;
        EndRace();
    }

    private static GameObject Track(string name)
    {
        GameObject track = Obj(name, prefabs, false);
        // Tracks are inactive templates under Prefabs, with spline points at 5 to 115.
        Obj<PlayerSpotController>("Spot", track).firstSpline = Spline(track, 10);
        return track;
    }

    private static void Teach()
    {
        Race("Moto0", "Moto1");
        TeachPanel teach = Obj<TeachPanel>("TeachPanel", raceUI.gameObject);
        teach.teachPanel = Buttons(Panel("Hint", teach.gameObject), teach.gameObject, "OK:OnOK");
        // TeachPanel's empty fields are created under its Hint panel.
        Fill(teach, teach.teachPanel);
        RunningUI<TutorialRunningPanel>();
        FailUI<FixedRaceFailPanel>("RunAgain:RunAgain", "Back:BackToMainScene");
        PauseUI<TutorialPausePanel>("RunAgain:RunAgain");
        raceUI.missionCompletePanel = Panel<TutorialCompletePanel>("TutorialCompletePanel", raceUI.gameObject).gameObject;
        Buttons(raceUI.missionCompletePanel, raceUI.missionCompletePanel, "Back:BackToMainScene");

        GameObject track = Track("TutorialTrack");
        foreach (TutorialType type in Enum.GetValues(typeof(TutorialType)))
            Trigger(type.ToString(), track, 20 + 20 * (int)type).AddComponent<TutorialTrigger>().type = type;
        Trigger("Finish", track, 118).AddComponent<TutorialEndTrigger>();
        Tracks(new[] { track });
    }
}
