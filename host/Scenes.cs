// The host's part of the engine's scene files, which are not written here: for each scene name a
// builder that creates the objects the scene's scripts need, with the game's own scripts as their
// components, the references a designer would wire in the editor and the values chosen for them.
// Missing art (models, textures, sounds, effects) is a blank placeholder object.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The same five stage distances go to both main00 and control, so the menu and the run share
    /// one table. plantName is index-matched with it: entry i names the stage that ends at
    /// plantDist[i].
    /// </summary>
    static readonly float[] plantDist = { 60, 100, 150, 200, 300 };
    static readonly string[] plantName = { "草地", "沙漠", "雪山", "森林", "火山" };
    /// <summary>
    /// Both the obstacles' rating zones (pingjiaAI) and the run's slider_pingjia are set from these
    /// two constants, so the slider's marks and the ratings given use the same thresholds.
    /// </summary>
    const float timeVeryGood = 0.5f, timeGood = 0.9f;

    /// <summary>Registers every scene builder under the name the scripts load it by.</summary>
    public static void Register()
    {
        // SceneManager.LoadPending looks builders up by these keys with the dictionary indexer, so
        // loading a name missing here throws KeyNotFoundException.
        SceneManager.scenes["logo"] = Logo;
        SceneManager.scenes["sceneLoading"] = Loading;
        SceneManager.scenes["scene00"] = Menu;
        SceneManager.scenes["scene01"] = Run;
        SceneManager.scenes["practice"] = Practice;
    }

    /// <summary>
    /// The tag and parent are set before SetActive. With active false, the object and its children
    /// are not activeInHierarchy, so Engine.Frame skips their scripts, physics and coroutines until
    /// something activates them.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The setter runs right after AddComponent on the new component, so the caller gets it back
    /// already wired. Passing no setter just adds the component.
    /// </summary>
    static T With<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Text Label(string name, GameObject parent = null) => With<Text>(Obj(name, parent));

    static GameObject Model(GameObject parent)
    {
        GameObject model = Obj("model", parent);
        model.AddComponent<Animator>();
        return model;
    }

    /// <summary>
    /// The center is raised by half the height, so the box's bottom sits at the object's position.
    /// For example, a height of 1 gives a center y of 0.5 and a box spanning y 0 to 1. Boxes are
    /// triggers unless trigger is false, and Physics only reports a pair where at least one box is
    /// a trigger.
    /// </summary>
    static Collider Box(GameObject go, float x, float y, float z, bool trigger = true) =>
        With<Collider>(go, c => { c.size = new Vector3(x, y, z); c.center = new Vector3(0, y / 2, 0); c.isTrigger = trigger; });

    static Rigidbody Body(GameObject go, bool gravity) => With<Rigidbody>(go, b => b.useGravity = gravity);

    /// <summary>A villager-sized body with a trigger box.</summary>
    static GameObject Walker(string name, string tag, bool gravity)
    {
        // Villagers use a trigger box, so they get contacts from the player's solid box. Gravity
        // decides whether Physics lets them fall to y 0.
        GameObject go = Obj(name, tag: tag);
        Box(go, 0.5f, 1, 0.5f);
        Body(go, gravity);
        return go;
    }

    /// <summary>A blank effect or sound that removes itself after a while.</summary>
    static GameObject Effect(string name, float seconds = 1)
    {
        GameObject go = Obj(name);
        // Engine.Asset takes the new object out of the live list, so Frame never runs existTime on
        // the template itself. The seconds set its existTime.
        With<existTime>(go, e => e.exist_Time = seconds);
        return Engine.Asset(go);
    }

    static GameObject Talk(string name, params string[] lines)
    {
        GameObject go = Obj(name);
        // The lines given become the talk script's talks array as written.
        With<talk>(go, t => t.talks = lines);
        return Engine.Asset(go);
    }

    /// <summary>
    /// Each caller gets its own three blank textures: the menu, the run background and the end
    /// screen each call this separately.
    /// </summary>
    static Texture[] Textures() => new Texture[] { new Texture(), new Texture(), new Texture() };

    static GameObject MainCamera(Vector3 position)
    {
        // Camera.main finds the camera by this tag, so the tag must stay "MainCamera".
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        camera.transform.position = position;
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    static void Logo()
    {
        With<SDKManager>(Obj("sdk"));
        With<logo_OBVILIX>(Obj("logo"), l => l.exist_Time = 2);
    }

    /// <summary>
    /// The loading script gets a label of its own that is not parented to any canvas.
    /// </summary>
    static void Loading() => With<mainLoading>(Obj("loading"), l => l.loadText = Label("loadText"));

    static void Menu()
    {
        // The camera sits 10 units to the side on x. The stub camera maps world z to screen x, so
        // the track runs across the screen.
        GameObject camera = MainCamera(new Vector3(-10, 1, 0));
        GameObject canvas = Obj("canvas");
        // This canvas gets order 1, while the run's end-screen canvas gets 10.
        With<UIDepth>(canvas, d => d.order = 1);
        With<player_main>(Obj("player"), p => p.animatorOBJ = Model(p.gameObject));
        // Five menu equipment slots and five matching icons, all created inactive. They are
        // separate from the five zhuangbei children the run scene puts on its player.
        GameObject[] zhuangbei = new GameObject[5], icons = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            zhuangbei[i] = Obj("zhuangbei" + i, active: false);
            icons[i] = Obj("icon" + i, canvas, active: false);
        }
        With<main00>(Obj("menu", canvas), m =>
        {
            m.goldText = Label("gold", canvas);
            m.audio_button = Effect("audio_button");
            m.goldUpgradeLabel = Label("upgradePrice", canvas);
            m.bestDistText = new[] { Label("best", canvas), Label("best_shadow", canvas) };
            m.zhuangbei = zhuangbei;
            m.power = With<Slider>(Obj("power", canvas));
            m.recover = With<Slider>(Obj("recover", canvas));
            m.mainCamera = camera;
            m.plantNameText = new[] { Label("stage", canvas), Label("stage_shadow", canvas) };
            m.backGroudUI = With<Image>(Obj("ground", canvas));
            m.groudTex = Textures();
            m.plantName = plantName;
            m.plantDist = plantDist;
            // The price, name and description arrays each have five entries, like the five
            // zhuangbei slots. Entry 0 has a price of 0 and empty texts.
            m.goldUpgrade = new[] { 0, 100, 300, 600, 1000 };
            m.buttonUpgrade = Obj("buttonUpgrade", canvas);
            m.textMAX = Obj("MAX", canvas, active: false);
            m.plan_show = Obj("plan_show", canvas, active: false);
            m.zhuangbeiIcon = icons;
            m.zhuangbeiName = new[] { "", "跑鞋", "背包", "喷射器", "飞行翼" };
            m.zhuangbeiMiaoshu = new[] { "", "能量 +1", "能量 +2", "能量 +3", "能量 +4" };
            m.zhuangbeiMiaoshu2 = new[] { "", "恢复 +1", "恢复 +2", "恢复 +3", "恢复 +4" };
            // These three labels are children of plan_show, which starts inactive, so they stay
            // inactive in the hierarchy until plan_show is turned on.
            m.zhuangbeiNameText = Label("planName", m.plan_show);
            m.zhuangbeiMiaoshuText = Label("planText", m.plan_show);
            m.zhuangbeiMiaoshuText2 = Label("planText2", m.plan_show);
        });
    }

    /// <summary>The obstacles: a root tagged "zhangai" that the destroy box removes, with parts
    /// tagged "enemy" that kill on contact and a rating zone that ends past their
    /// moving parts' reach, so a player held there on a rating is not hit.</summary>
    static GameObject[] Obstacles()
    {
        // Root captures these three effects, so every rated obstacle type shares the same three
        // templates.
        GameObject veryGood = Effect("veryGood"), good = Effect("good"), ok = Effect("OK");
        GameObject Root(string name, bool rated)
        {
            GameObject root = Obj(name, tag: "zhangai");
            root.AddComponent<destroyAI>();
            Box(root, 1, 1, 1);
            if (rated)
            {
                GameObject zone = Obj("pingjia", root);
                // Setting center replaces the (0, 1.5, 0) that Box sets. The zone is 1 wide, 3
                // tall and 2 deep, and from the root's origin it spans y 0 to 3 and z 0.5 to 2.5.
                Box(zone, 1, 3, 2).center = new Vector3(0, 1.5f, 1.5f);
                // A time of 2 is the OK limit. The very good and good limits come from the shared
                // constants.
                With<pingjiaAI>(zone, p => { p.timeveryGood = timeVeryGood; p.timegood = timeGood; p.timeOK = 2; p.veryGood = veryGood; p.good = good; p.OK = ok; });
            }
            return root;
        }
        GameObject Part(GameObject parent, float y, float z)
        {
            GameObject part = Obj("enemy", parent, "enemy");
            // Parts are 0.6-unit trigger boxes at the given local offset, tagged "enemy" so the
            // scripts can recognise them.
            part.transform.localPosition = new Vector3(0, y, z);
            Box(part, 0.6f, 0.6f, 0.6f);
            return part;
        }

        GameObject jump = Root("enemy01_jump", true);
        With<enemy01_jump>(Part(jump, 0, 0));

        GameObject rotate = Root("enemy03_rotate", true);
        // The arm's pivot is 1.5 above the root, and its part is a further 1.5 above the pivot, so
        // the part starts 3 above the root, at the top of the rating zone.
        GameObject arm = Obj("arm", rotate);
        arm.transform.localPosition = new Vector3(0, 1.5f, 0);
        With<enemy03_rotate>(arm, r => r.speedRotate = 120);
        Part(arm, 1.5f, 0);

        GameObject pad = Root("zhangai_jump", false);
        // The pad's thin 1 × 0.2 × 1 box is built inside the setter through j.gameObject, so the
        // box sits on the same object as zhangai_jump.
        With<zhangai_jump>(Obj("pad", pad), j => { j.forceCount = 300; Box(j.gameObject, 1, 0.2f, 1); });
        // The killing part sits 0.7 ahead of the pad, on the root, not on the pad object.
        Part(pad, 0, 0.7f);

        GameObject wheel = Root("zhangai06_motianlun", true);
        With<zhangai06_motianlun>(Obj("wheel", wheel), w =>
        {
            w.speedRotate = 60;
            w.transform.localPosition = new Vector3(0, 2, 0);
            w.point = new Transform[3];
            w.pingtai = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                w.point[i] = Obj("point" + i, w.gameObject).transform;
                // Rotating (0, 2, 0) by 0, 120 and 240 degrees about x places the three points
                // evenly on a circle of radius 2 around the wheel object's centre.
                w.point[i].localPosition = Quaternion.Euler(120 * i, 0, 0) * new Vector3(0, 2, 0);
                // The platforms are children of the root, not of the turning wheel object, so
                // turning the wheel does not carry them along with the points.
                w.pingtai[i] = Part(wheel, 0, 0).transform;
            }
        });

        // The four obstacle roots become templates together with their children, because Asset
        // also removes descendants.
        GameObject[] types = { Engine.Asset(jump), Engine.Asset(rotate), Engine.Asset(pad), Engine.Asset(wheel) };
        var enemy = new GameObject[18];
        // The 18 slots cycle through the four types by i % 4. Slot 17, for example, gets 17 % 4 =
        // 1, the rotating obstacle. Jump and rotate therefore fill five slots each, and the pad
        // and the wheel four each.
        for (int i = 0; i < enemy.Length; i++) enemy[i] = types[i % types.Length];
        return enemy;
    }

    static void Run()
    {
        GameObject player = Obj("Player", tag: "Player");
        // The player starts at z 2, and the camera is placed at the same z, 10 units to the side.
        player.transform.position = new Vector3(0, 0, 2);
        GameObject camera = MainCamera(new Vector3(-10, 1, 2));
        With<smoothFollow>(camera, f => f.target = player.transform);
        // The talk text and danger UI are only tagged here; no reference to them is handed to any
        // script in this builder.
        With<Text>(Obj("talk", tag: "talk_text"));
        Obj("danger", tag: "dangerUI");
        GameObject hitFX = Effect("hitFX"), audioDie = Effect("audio_die"), audioRecord = Effect("audio_newRecord");
        GameObject gold = Obj("gold");
        With<gold>(gold, g => g.animatorOBJ = Model(gold));
        With<existTime>(gold, e => e.exist_Time = 1);
        // The gold template is taken out of the scene with its model child, after its model and
        // existTime have been added.
        Engine.Asset(gold);
        GameObject golds = Effect("golds");
        // golds holds the gold template, and golds itself is a template through Effect.
        With<golds>(golds, g => g.gold = gold);

        GameObject canvasPlay = Obj("canvas_play"), canvasOver = Obj("canvas_over");
        With<UIDepth>(canvasOver, d => d.order = 10);
        With<buttonFast>(Obj("buttonFast", canvasPlay));
        With<buttonSlow>(Obj("buttonSlow", canvasPlay));
        With<Button_rush>(Obj("buttonRush", canvasPlay));
        // The retry button starts inactive; control is the only script handed a reference to it.
        GameObject buttonRetry = Obj("buttonRetry", canvasOver, active: false);
        GameObject background = Obj("background");
        background.transform.localPosition = new Vector3(-10, 0, 8);
        background.AddComponent<Renderer>();
        // The background gets its own Renderer, so its material and textures are separate from
        // other objects'.
        With<backgroud>(background, b => { b.player = player; b.backgroudtex = Textures(); });
        GameObject imageGo = Obj("image_go", canvasPlay);
        With<image_go>(imageGo, i => i.audio_newRecord = audioRecord);
        GameObject imageNewrecord = Obj("image_newrecord", canvasPlay);
        imageNewrecord.transform.localPosition = new Vector3(-610, 0, 0);
        imageNewrecord.AddComponent<AudioSource>();
        imageNewrecord.AddComponent<Image_newrecord>();
        GameObject sliderPanel = Obj("slider_pingjia", canvasPlay);
        sliderPanel.transform.localPosition = new Vector3(0, -300, 0);
        // The slider and line are children of the panel, which is 300 below the play canvas's
        // origin.
        With<slider_pingjia>(sliderPanel, p => { p.timeUI = With<Slider>(Obj("slider", sliderPanel)); p.line = Obj("line", sliderPanel).transform; p.timePerfect = timeVeryGood; p.timeGood = timeGood; });
        GameObject destroyer = Obj("destroyBox", tag: "destroyBox");
        With<destroyBox>(destroyer, d => d.player = player.transform);
        // The box is 10 × 10 × 1, centred 6 behind the destroyer's own position. The destroyBox
        // script is given the player's transform.
        Box(destroyer, 10, 10, 1).center = new Vector3(0, 0, -6);

        GameObject endPointDestroy = Obj("endPointDestroy", tag: "destroyBox");
        // This box is 20 deep with its center at z 10.5, so it spans z 0.5 to 20.5 ahead of its
        // own position. It becomes a template inside endPoint's setter.
        Box(endPointDestroy, 10, 10, 20).center = new Vector3(0, 0, 10.5f);
        GameObject endPoint = Obj("endPoint");
        Box(endPoint, 10, 4, 0.5f);
        With<endPoint>(endPoint, e => e.endPointDestroy = Engine.Asset(endPointDestroy));
        // endPoint is taken out of the scene only after its script was added. control still gets
        // it as c.endPoint, as a template and not a live object.
        Engine.Asset(endPoint);

        // The rescued villager has no gravity; the frightened one below does.
        GameObject survival = Walker("survival", "survival", false);
        With<survival>(survival, s =>
        {
            s.animatorOBJ = Model(survival);
            s.gold = gold;
            s.talk = Talk("talk_help", "救命啊!", "等等我!");
            s.talk_follow = Talk("talk_follow", "谢谢你!", "跟着你跑!");
            s.talk_liaotian = Talk("talk_chat", "好险啊!", "快跑!");
            s.hitFX = hitFX;
            s.audio_die = audioDie;
        });
        Engine.Asset(survival);

        // Both villagers are templates, and createAI and createSurvival hold references to them.
        GameObject fear = Walker("survival_fear", "survival_fear", true);
        With<survival_fear>(fear, s =>
        {
            s.animatorOBJ = Model(fear);
            s.goldUp = Obj("goldUp", fear);
            s.hitFX = hitFX;
            s.gold = gold;
            s.audio_die = audioDie;
        });
        Engine.Asset(fear);

        GameObject pet = Obj("pet", tag: "pet");
        Box(pet, 0.6f, 1, 0.6f);
        pet.AddComponent<AudioSource>();
        With<petAI>(pet, p => { p.animatorOBJ = Model(pet); p.audio_pet_begin = Effect("audio_pet_begin"); });
        Engine.Asset(pet);

        GameObject boss = Obj("boss", tag: "boss");
        Box(boss, 1, 2, 1);
        boss.AddComponent<AudioSource>();
        // Physics zeroes the velocity of a kinematic body every step, so the boss moves only where
        // its script moves it.
        Body(boss, false).isKinematic = true;
        With<boss>(boss, b =>
        {
            b.speed = 2;
            b.speedMax = 2.5f;
            b.speedNear = 5;
            b.speedUp = 0.5f;
            b.speedUpDist = 5;
            b.animatorOBJ = Model(boss);
            b.audio_attack = Effect("audio_attack");
            b.audio_boss_happy = Effect("audio_boss_happy");
            b.audio_boss_come = Effect("audio_boss_come");
        });
        Engine.Asset(boss);

        for (int i = 0; i < 2; i++)
        {
            // These two villagers stay live in the scene. A null tag leaves Obj's tag untouched.
            GameObject villager = Walker("survival_fear_begin", null, true);
            // They stand at x 1.5 and z 4 and 5, with beginTime 2 and 3 for i = 0 and 1.
            villager.transform.position = new Vector3(1.5f, 0, 4 + i);
            With<survival_fear_begin>(villager, s => { s.animatorOBJ = Model(villager); s.beginTime = 2 + i; s.hitFX = hitFX; s.audio_die = audioDie; });
        }

        GameObject overPanel = Obj("UIpanel_over", canvasOver), winPanel = Obj("UIpanel_win", canvasOver);
        // The chained assignment puts both panels at the same offset, and newRecord is placed 74
        // above it.
        overPanel.transform.localPosition = winPanel.transform.localPosition = new Vector3(-1270, 0, 0);
        GameObject newRecord = Obj("newRecord", canvasOver);
        newRecord.transform.localPosition = new Vector3(-1270, 74, 0);
        With<newRecordAI>(newRecord, n => n.audio_newRecord = audioRecord);
        canvasOver.AddComponent<AudioSource>();
        With<overUI>(canvasOver, o =>
        {
            o.distText = Label("over_distance", overPanel);
            o.goldText = Label("over_gold", overPanel);
            o.goldText_win = Label("win_gold", winPanel);
            o.UIpanel_over = overPanel.transform;
            o.UIpanel_win = winPanel.transform;
            o.bestDistText = Label("over_best", overPanel);
            o.newRecord = newRecord;
            o.audio_button = Effect("audio_button");
            o.plantNumText = Label("win_stage", winPanel);
            o.plantName = plantName;
            o.plantNameText = Label("stage", canvasOver);
            o.backGroudUI = With<Image>(Obj("ground", canvasOver));
            o.groudTex = Textures();
            o.mainCamera = camera;
            o.stopUI = Obj("stopUI", canvasOver, active: false);
            o.canvas_play = canvasPlay;
            o.soundText = Label("sound", canvasOver);
        });

        GameObject model = Model(player);
        player.AddComponent<AudioSource>();
        // The player's box is not a trigger, so its contacts come only from trigger boxes such as
        // obstacles, villagers and the destroy box.
        Box(player, 0.5f, 1, 0.5f, false);
        Body(player, true);
        // Hidden makes inactive children, used for the equipment, particle and jet objects the run
        // switches on.
        GameObject Hidden(string name, GameObject parent) => Obj(name, parent, active: false);
        With<control>(player, c =>
        {
            c.speed = 2;
            c.speedFast = 4;
            c.speedSlow = 1;
            c.speedRush = 7;
            c.plantDist = plantDist;
            c.animatorOBJ = model;
            // The ground object is a new root at the origin, not parented to anything.
            c.groud = Obj("ground").transform;
            c.energyUI = With<Slider>(Obj("energy", canvasPlay));
            c.lengthText = new[] { Label("progress", canvasPlay), Label("progress_top", canvasPlay) };
            c.goldText = Label("run_gold", canvasPlay);
            c.buttonRetry = buttonRetry;
            c.zhuangbei = new GameObject[5];
            for (int i = 0; i < 5; i++) c.zhuangbei[i] = Hidden("zhuangbei" + i, player);
            c.endPoint = endPoint;
            c.talk = Talk("talk_start", "出发!", "今天也要加油!");
            c.talk_fear = Talk("talk_fear", "怪兽来了! 快跑!");
            c.talk_die = Talk("talk_die", "被抓住了...");
            c.talk_pet = Talk("talk_pet", "坐稳了!");
            c.mainCamera = camera;
            c.backgroudObj = background;
            c.imagegoObj = imageGo;
            c.particOBJ = new[] { Hidden("partic0", player), Hidden("partic1", player), Hidden("partic2", player) };
            c.distNum_backgroud = Hidden("distNum_backgroud", canvasPlay);
            c.camera = camera.GetComponent<Camera>();
            c.imageNewrecord = imageNewrecord;
            // feichuan lasts 5 seconds. pet_fear is added to it after Asset, so the component
            // still belongs to the template.
            c.feichuan = Effect("feichuan", 5);
            With<pet_fear>(c.feichuan);
            // This veryGood effect is a separate template from the one shared by the obstacles.
            c.veryGood = Effect("veryGood");
            GameObject trail = Obj("trail", player);
            trail.AddComponent<Renderer>();
            c.trail = trail;
            c.audio_fast = Effect("audio_fast");
            c.penshe = new[] { Hidden("penshe0", player), Hidden("penshe1", player) };
            // Both arrays have five levels: the down values fall from 0.05 to 0.03 and the up
            // values rise from 0.01 to 0.02.
            c.energyDownNum_level = new[] { 0.05f, 0.045f, 0.04f, 0.035f, 0.03f };
            c.energyUpNum_level = new[] { 0.01f, 0.012f, 0.014f, 0.017f, 0.02f };
            c.hitFX = hitFX;
            c.audio_die = audioDie;
            c.canvas_over = canvasOver;
            c.canvas_play = canvasPlay;
            c.gold = gold;
            c.golds = golds;
        });
        With<createAI>(player, a =>
        {
            // All three boss slots hold the same template.
            a.bossObj = new[] { boss, boss, boss };
            a.enemy = Obstacles();
            a.survival = survival;
            a.pet = pet;
            // This button is live on the play canvas. The host's pet command checks that it is
            // active in the hierarchy before calling button_pet.
            a.buttonPet = Obj("buttonPet", canvasPlay);
            // pet_button and pet are the same template object.
            a.pet_button = pet;
            a.createDist = 9;
        });
        With<createHua>(player, h => h.hua = new[] { Effect("hua_fast", 5), Effect("hua_slow", 5), Effect("hua", 5) });
        With<createJinjing>(player, j => j.survival = Effect("jinjing", 10));
        With<createSurvival>(player, s => s.survival = fear);
    }

    /// <summary>A practice ground for the keyboard controller: W/S move, A/D turn, J dashes, K
    /// calls helpers near the marked object, and touching the enemy hurts it.</summary>
    static void Practice()
    {
        MainCamera(new Vector3(-10, 1, 0));
        GameObject player = Obj("Player", tag: "Player");
        Box(player, 0.5f, 1, 0.5f, false);
        Body(player, true);
        GameObject helper = Obj("helper", tag: "survival");
        With<existTime>(helper, e => e.exist_Time = 3);
        // The helper is a template with a 3-second lifetime, wrapped in a one-entry array for
        // control2.
        With<control2>(player, c => { c.speed = 2; c.survival = new[] { Engine.Asset(helper) }; c.distObj = 3; c.hitFX = Effect("hitFX"); });
        // The object tagged "obj" stands 2 ahead of the player's start.
        Obj("obj", tag: "obj").transform.position = new Vector3(0, 0, 2);
        GameObject enemy = Obj("enemy", tag: "enemy");
        enemy.transform.position = new Vector3(0, 0, 5);
        // The enemy's box is a trigger, so touching it reaches HPAI even though the player's box
        // is solid.
        Box(enemy, 1, 1, 1);
        With<HPAI>(enemy, h => { h.HP = 100; h.HPdown = 40; h.gold = Effect("gold"); h.goldGailv = 30; h.blood_red = new Texture2D(); h.blood_black = new Texture2D(); });
    }
}
