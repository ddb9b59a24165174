// The scenes, built in code in place of Unity's scene files: only the objects, names, tags, layers and fields that
// the scripts look up. Art is blank; the one atlas is a list of every sprite name the scripts ask for.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    const float Y = -0.6114149f;
    static readonly string[] Buttons = { "ClassicGame", "TimeGame", "ShootGame", "AcheivGame", "MoreGame", "ShareGame", "ExitGame",
        "ClamGame", "OnePuck", "TwoPuck", "EasyGame", "MedGame", "HardGame", "PauseBut", "NextAchBut", "ShootMenuBut",
        "ShootReplayBut", "ShootYesBut", "ShootNoBut", "ItemClamBut", "AchvBackBut" };
    static readonly string[] HitSounds = { "hit_ball", "hitsd", "HitSd" };
    static readonly string[] Sounds = { "buttons", "inhole", "alarm", "sucesssd", "failsd", "combo5", "failed2" };
    static exAtlas atlas;

    public static void Register()
    {
        atlas = new exAtlas();
        atlas.names.AddRange(new[] { "bomb", "feedme", "unblockcar", "tobmjewels", "web_banner", "Amazing", "bowling", "dartwheel", "bmx",
            "sound_on", "sound_on_down", "sound_off", "sound_off_down", "logo", "s_goal", "s_goal_computer", "blank",
            "r_normal", "r_win", "r_fail", "o_bad", "o_so", "o_good", "o_exc", "o_ama" });
        for (int i = 1; i <= 6; i++) atlas.names.AddRange(new[] { "ac1_classic_list" + i, "ac2_timeTrail_list" + i, "t1_classic" + i, "t2_timeTrial" + i });
        for (int i = 1; i <= 3; i++) atlas.names.AddRange(new[] { "ac3_shooting_list" + i, "t3_shooting" + i, "s_countdown" + i });
        for (int i = 0; i <= 9; i++) atlas.names.AddRange(new[] { "nums1_" + i, "nums2_" + i, "nums3_" + i });
        foreach (string b in Buttons) atlas.names.AddRange(new[] { "b_" + b, "b_" + b + "_down" });

        Engine.Scenes["StartG"] = StartG;
        Engine.Scenes["puck"] = () => Menu(new[] { "OnePuck", "TwoPuck" });
        Engine.Scenes["LevSel"] = () => Menu(new[] { "EasyGame", "MedGame", "HardGame" });
        for (int i = 1; i <= 3; i++)
        {
            int level = i;
            Engine.Scenes["Scene" + i] = () => Match();
            Engine.Scenes["sceneshoot" + i] = () => Shoot(level);
        }
        Engine.Scenes["Achiev"] = Achiev;
        Engine.Scenes["single"] = Single;
        Engine.Scenes["samples"] = Samples;
        Engine.Scenes["trail"] = Trail;
    }

    static GameObject Obj(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = new Vector3(1, 1, 1);
        return go;
    }

    static exSprite Sprite(GameObject go, string sprite)
    {
        exSprite s = go.AddComponent<exSprite>();
        s.atlas = atlas;
        s.index = atlas.GetIndexByName(sprite);
        return s;
    }

    /// <summary>A MenuBut button on layer 8 with its up and down sprites and a box collider (size in local units).</summary>
    static GameObject Button(string name, float x, float y, float z, float w, float h, float d, Transform parent = null)
    {
        GameObject go = Obj(name, x, y, z, parent);
        go.layer = 8;
        MenuBut mb = go.AddComponent<MenuBut>();
        mb.upName = "b_" + name;
        mb.downName = "b_" + name + "_down";
        Sprite(go, mb.upName);
        go.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
        return go;
    }

    static void Camera(Vector3 position, Quaternion rotation, float size)
    {
        GameObject go = Obj("Main Camera", position.x, position.y, position.z);
        go.transform.rotation = rotation;
        go.AddComponent<Camera>().orthographicSize = size;
    }

    static void MenuCamera() { Camera(new Vector3(0, 0, -10), Quaternion.identity, 4.27f); }

    /// <summary>The table seen from above: x across the screen, z up it.</summary>
    static void TableCamera() { Camera(new Vector3(1.20173f, 10, 2.45f), Quaternion.Euler(90, 0, 0), 3f); }

    static Renderer Glow(GameObject go)
    {
        Renderer r = go.AddComponent<Renderer>();
        r.material.color = new Color(1, 1, 1, 0);
        go.AddComponent<itfade>();
        return r;
    }

    static GameObject Particles(string name, float life)
    {
        GameObject go = Engine.Prefab(name);
        ParticleSystem ps = go.AddComponent<ParticleSystem>();
        ps.duration = life;
        ps.autodestruct = life > 0;
        return go;
    }

    /// <summary>The data object (tag "data": ManData with a sound prefab for each sound the scripts play, PlayMy).</summary>
    static GameObject DataPrefab()
    {
        GameObject go = Engine.Prefab("ManData");
        go.tag = "data";
        ManData md = go.AddComponent<ManData>();
        md.Goalcount = 1;
        foreach (string name in Sounds) md.AudioList.Add(new ManData.AudioData { AudioName = name, go = Sound(name, name.EndsWith("sd") ? 2 : 0.5f) });
        foreach (string name in HitSounds)
        {
            GameObject s = Sound(name, 0.3f);
            s.tag = "hitcount";
            md.AudioList.Add(new ManData.AudioData { AudioName = name, go = s });
        }
        go.AddComponent<PlayMy>();
        return go;
    }

    static GameObject Sound(string name, float length)
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<AudioSource>().clip = new AudioClip(name, length);
        return go;
    }

    /// <summary>As StartGame does: a scene started directly makes the data object when none exists.</summary>
    static ManData Data()
    {
        if (GameObject.FindGameObjectsWithTag("data").Length == 0) Object.Instantiate(DataPrefab());
        return GameObject.FindGameObjectWithTag("data").GetComponent<ManData>();
    }

    static void StartG()
    {
        MenuCamera();
        StartGame sg = Obj("StartGame", 0, 0, 0).AddComponent<StartGame>();
        sg.ManObj = DataPrefab();
        GameObject banner = Obj("AchieveBanner", 0, -3.2f, 0);
        banner.AddComponent<AchivSet>();
        Sprite(banner, "ac1_classic_list1");
        Button("ClamGame", 1.6f, 0, -0.1f, 1, 0.5f, 0.2f, banner.transform);
        sg.AchieveObject = banner;
        string[] main = { "ClassicGame", "TimeGame", "ShootGame", "AcheivGame" };
        for (int i = 0; i < main.Length; i++) Button(main[i], 0, 2 - 0.8f * i, 0, 2.4f, 0.6f, 0.2f);
        string[] small = { "MoreGame", "ShareGame", "ExitGame" };
        for (int i = 0; i < small.Length; i++) Button(small[i], -1.4f + 1.4f * i, -1.4f, 0, 1.2f, 0.5f, 0.2f);

        GameObject sound = Obj("Sound", -1.9f, 3.8f, 0);
        sound.layer = 8;
        SoundObj so = sound.AddComponent<SoundObj>();
        so.OnupName = "sound_on";
        so.OndownName = "sound_on_down";
        so.OffupName = "sound_off";
        so.OffdownName = "sound_off_down";
        Sprite(sound, "sound_on");
        sound.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);

        GameObject ad = Obj("AdBanner", 0, -2.4f, 0);
        ad.layer = 8;
        Sprite(ad, "bomb");
        ad.AddComponent<Renderer>();
        ad.AddComponent<BoxCollider>().size = new Vector3(4.8f, 0.75f, 0.2f);
        ad.AddComponent<AdClick>();

        GameObject logo = Obj("Logo", 0, 3.2f, 0);
        Sprite(logo, "logo");
        logo.AddComponent<Renderer>();
        logo.AddComponent<GlowLogo>();
    }

    static void Menu(string[] buttons)
    {
        Data();
        MenuCamera();
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], 0, 1.2f - 1.2f * i, 0, 2.4f, 0.8f, 0.2f);
        Obj("BackKey", 0, 0, 0).AddComponent<BackRet>();
    }

    static void Wall(float x, float z, float w, float d)
    {
        GameObject go = Obj("Cube", x, Y, z);
        go.AddComponent<BoxCollider>().size = new Vector3(w, 1, d);
    }

    /// <summary>The table: walls "Cube" with a goal mouth at each end, the goal triggers, the border glows and "Par".</summary>
    static void Table()
    {
        Wall(-0.35f, 2.45f, 0.4f, 6.2f);
        Wall(2.75f, 2.45f, 0.4f, 6.2f);
        foreach (float z in new[] { -0.45f, 5.35f })
        {
            Wall(0.325f, z, 0.95f, 0.4f);
            Wall(2.075f, z, 0.95f, 0.4f);
        }
        foreach (var goal in new[] { ("GOALai", -0.5f), ("GOALplayer", 5.4f) })
        {
            GameObject g = Obj(goal.Item1, 1.2f, Y, goal.Item2);
            BoxCollider box = g.AddComponent<BoxCollider>();
            box.size = new Vector3(0.8f, 1, 0.3f);
            box.isTrigger = true;
        }
        string[] glows = { "LU", "LT", "LL", "LB", "RU", "RT", "RL", "RB" };
        for (int i = 0; i < glows.Length; i++)
            Glow(Obj("Border" + glows[i] + "1Glow", i < 4 ? -0.15f : 2.55f, Y, 5.1f - 1.75f * (i % 4)));
        Obj("Par", 0, 0, 0);
        Sprite(Obj("SmallAch", 2.3f, 1, 5.2f), "blank").gameObject.AddComponent<SmallGetAch>();
    }

    static GameObject Puck(string name, float x, float z, float drag)
    {
        GameObject go = Obj(name, x, Y, z);
        Rigidbody rb = go.AddComponent<Rigidbody>();
        rb.drag = drag;
        go.AddComponent<SphereCollider>().radius = 0.15f;
        Glow(Obj("sptex2", 0, 0, 0, go.transform));
        return go;
    }

    /// <summary>A paddle prefab; the player's is held at height 0 by its script, so its collider sits lower.</summary>
    static GameObject Paddle<T>(string name, string glow, float colliderY) where T : MonoBehaviour, new()
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<T>();
        SphereCollider col = go.AddComponent<SphereCollider>();
        col.radius = 0.2f;
        col.center = new Vector3(0, colliderY, 0);
        Glow(Obj(glow, 0, 0, 0, go.transform));
        return go;
    }

    /// <summary>The achievement panel: GetAchive with its claim effect, and NextAchive with its button.</summary>
    static GameObject AchievePanel()
    {
        GameObject panel = Obj("AchieveObj", 0.3f, 2, 2.45f);
        panel.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        GameObject get = Obj("GetAchive", 0, 0, 80, panel.transform);
        Sprite(get, "ac1_classic_list1");
        Sprite(Obj("GetAchBut", 0, 0, -30, get.transform), "blank");
        Obj("p_claim", 0, 0, 0, get.transform).AddComponent<ParticleSystem>();
        get.AddComponent<GetAchPar>();
        GameObject next = Obj("NextAchive", 113.2143f, 0, -60, panel.transform);
        next.AddComponent<AchivSet>();
        Sprite(next, "ac1_classic_list1");
        next.AddComponent<NextAchMove>();
        Button("NextAchBut", 0, 10, -40, 160, 20, 40, next.transform);
        return panel;
    }

    static Texture Tex(string name) { return new Texture { name = name }; }
    static GUIStyle Style(string name) { return new GUIStyle { name = name }; }

    static CreateGame Match()
    {
        Data();
        TableCamera();
        GameObject cam = GameObject.Find("Main Camera");
        CreateGame cg = cam.AddComponent<CreateGame>();
        cam.AddComponent<gamead>();
        Table();
        Sprite(Obj("NumTime", 1.2f, 1, 2.45f), "s_countdown3");
        Sprite(Obj("GameResult", 1.2f, 1, 2.45f), "s_goal");
        Sprite(Obj("Back", 1.2f, 0.5f, 2.45f), "blank");
        Sprite(Obj("Num1", 2.3f, 1, 3.2f), "nums1_0");
        Sprite(Obj("Num2", 2.3f, 1, 1.7f), "nums1_0");
        cg.TimeNum1 = Sprite(Obj("TimeNum1", 1.1f, 1, 5.2f), "nums2_6").gameObject;
        cg.TimeNum2 = Sprite(Obj("TimeNum2", 1.3f, 1, 5.2f), "nums2_0").gameObject;
        cg.RedTimeNum1 = Sprite(Obj("RedTimeNum1", 1.1f, 1, 5.2f), "nums3_1").gameObject;
        cg.RedTimeNum2 = Sprite(Obj("RedTimeNum2", 1.3f, 1, 5.2f), "nums3_0").gameObject;

        cg.Sphere1 = Puck("Sphere", 1.2f, 1.2f, 0.1f);
        cg.Sphere2 = Puck("Sphere2", 1.7f, 1.2f, 0.1f);
        for (int i = 0; i < 2; i++)
        {
            GameObject puck = i == 0 ? cg.Sphere1 : cg.Sphere2;
            puck.rigidbody.isKinematic = true;
            puck.AddComponent<maxRigidBodyVelocity>().type = i + 1;
        }
        cg.PlayerObj = Paddle<movePlayerMy>("PlayerPaddle", "pltex2", Y);
        cg.AiObj = Paddle<MoveAIMy>("AiPaddle", "Aitex2", 0);
        cg.ParObj = Particles("Particle", 0.5f);
        cg.SinglePlayerPos = Obj("SinglePlayerPos", 1.2f, Y, 1.2f).transform;
        cg.TwoPlayerPos1 = Obj("TwoPlayerPos1", 0.7f, Y, 1.2f).transform;
        cg.TwoPlayerPos2 = Obj("TwoPlayerPos2", 1.7f, Y, 1.2f).transform;
        cg.SingleAiPos = Obj("SingleAiPos", 1.2f, Y, 3.7f).transform;
        cg.TwoAiPos1 = Obj("TwoAiPos1", 0.7f, Y, 3.7f).transform;
        cg.TwoAiPos2 = Obj("TwoAiPos2", 1.7f, Y, 3.7f).transform;

        GuiScript gs = Obj("GUI", 0, 0, 0).AddComponent<GuiScript>();
        gs.PausePic = Tex("PausePic");
        gs.WinPic = Tex("WinPic");
        gs.LostPic = Tex("LostPic");
        gs.TiePic = Tex("TiePic");
        gs.RatePic = Tex("RatePic");
        gs.ResumeStyle = Style("ResumeStyle");
        gs.MenuStype = Style("MenuStype");
        gs.ReplayStyle = Style("ReplayStyle");
        gs.RateY = Style("RateY");
        gs.RateN = Style("RateN");
        Button("PauseBut", 2.5f, 1, 5.25f, 0.4f, 0.2f, 0.3f);
        cg.AchieveObj = AchievePanel();
        return cg;
    }

    static void Shoot(int level)
    {
        Data();
        TableCamera();
        GameObject cam = GameObject.Find("Main Camera");
        ShootCreate sc = cam.AddComponent<ShootCreate>();
        cam.AddComponent<gamead>();
        sc.idifficult = level;
        Table();
        sc.Player = Obj("PlayerShoot", 1.2f, 0, 0.3f);
        sc.Player.AddComponent<movePlayerShoot>().sc = sc;
        SphereCollider col = sc.Player.AddComponent<SphereCollider>();
        col.radius = 0.2f;
        col.center = new Vector3(0, Y, 0);
        sc.Sphere = Puck("SphereShoot", 1.2f, 1.5f, 0.5f);
        ShpereRig rig = sc.Sphere.AddComponent<ShpereRig>();
        rig.sc = sc;
        rig.PlayerObj = sc.Player;

        GameObject obstacle = Engine.Prefab("Obstacle");
        obstacle.transform.position = new Vector3(0, Y, 0);
        obstacle.AddComponent<SphereCollider>().radius = 0.15f;
        sc.obstobj = obstacle;
        sc.TimeObj = Sprite(Obj("NumTime", 1.2f, 1, 2.45f), "s_countdown3").gameObject;
        sc.BackObj = Sprite(Obj("Back", 1.2f, 0.5f, 2.45f), "blank").gameObject;
        sc.GoalWinObj = Sprite(Obj("GoalWin", 1.2f, 1, 3.5f), "s_goal").gameObject;
        sc.GoalFailObj = Sprite(Obj("GoalFail", 1.2f, 1, 3.5f), "s_goal_computer").gameObject;
        sc.MenuObj = Button("ShootMenuBut", 0.6f, 1, 0.8f, 0.8f, 0.2f, 0.4f);
        sc.ReplayObj = Button("ShootReplayBut", 1.8f, 1, 0.8f, 0.8f, 0.2f, 0.4f);
        sc.NextObj = Sprite(Obj("Next", 1.2f, 1, 0.3f), "blank").gameObject;
        sc.ManResult = Obj("ManResult", 0, 1, -0.3f);
        for (int i = 1; i <= 5; i++)
        {
            GameObject slot = Obj("base" + i, 0.2f + 0.4f * i, 0, 0, sc.ManResult.transform);
            GameObject result = Obj("Result" + i, 0, 0.1f, 0, slot.transform);
            ShootResult sr = result.AddComponent<ShootResult>();
            sr.NormalStr = "r_normal";
            sr.WinStr = "r_win";
            sr.FailStr = "r_fail";
            Sprite(result, "r_normal");
        }
        sc.OverTitle = Obj("OverTitle", 1.2f, 1, 4);
        ShootOver over = sc.OverTitle.AddComponent<ShootOver>();
        over.BadStr = "o_bad";
        over.SoStr = "o_so";
        over.GoodStr = "o_good";
        over.ExcStr = "o_exc";
        over.AmaStr = "o_ama";
        Sprite(sc.OverTitle, "o_bad");
        sc.PlayerPar = Particles("PlayerPar", 0);
        sc.ParObj = Particles("Particle", 0.5f);
        sc.RateObj = Sprite(Obj("RateObj", 1.2f, 1.5f, 2.45f), "blank").gameObject;
        Button("ShootYesBut", -0.6f, 0, -0.6f, 0.8f, 0.2f, 0.4f, sc.RateObj.transform);
        Button("ShootNoBut", 0.6f, 0, -0.6f, 0.8f, 0.2f, 0.4f, sc.RateObj.transform);
        sc.AchieveObj = AchievePanel();

        // Thirteen layouts: a puck spot in the player's half and, as its children, one to three obstacle spots.
        GameObject layouts = Obj("PosList", 0, 0, 0);
        for (int i = 0; i < 13; i++)
        {
            GameObject spot = Obj("Pos" + i, 0.4f + 0.8f * (i % 3), Y, 0.9f + 0.1f * i, layouts.transform);
            for (int k = 0; k <= i % 3; k++)
                Obj("Obst" + k, 0.2f + (0.6f * k + 0.37f * i) % 2.0f, Y, 3.4f + 0.4f * k, spot.transform);
            sc.PosList.Add(spot.transform);
        }
    }

    static void Achiev()
    {
        Data();
        Camera(new Vector3(0, 0, -1000), Quaternion.identity, 427);
        GameObject list = Obj("AchList", 0, 200, 0);
        ManageAchItem mi = list.AddComponent<ManageAchItem>();
        mi.Itemfirst = Card(Obj("Card", 0, 0, 0, list.transform));
        mi.Itemfirst.GetComponent<AchivSet>().SetIndex(0);
        GameObject pre = Engine.Prefab("Card");
        mi.ItemPre = Card(pre);
        GameObject coll = Obj("AchColl", 0, 0, 10);
        coll.layer = 9;
        coll.AddComponent<BoxCollider>().size = new Vector3(480, 700, 10);
        mi.CollObj = coll;
        Obj("ClamStart", 0, -300, 0);
        Obj("ClamEnd", 0, 300, 0);
        Button("AchvBackBut", -180, 380, 0, 100, 60, 10);
    }

    static GameObject Card(GameObject card)
    {
        card.AddComponent<AchivSet>();
        Sprite(card, "ac1_classic_list1");
        Button("ItemClamBut", 150, 0, -1, 100, 50, 10, card.transform);
        Sprite(Obj("ItemGet", 150, 0, 0, card.transform), "blank");
        return card;
    }

    /// <summary>The older single-player screen of 003_part on the match table, with its two pucks.</summary>
    static void Single()
    {
        Data().Goalcount = 2;
        CreateGame cg = Match();
        // These paddles strike by their own raycasts, not by contact.
        cg.PlayerObj = Engine.Prefab("Player");
        cg.PlayerObj.AddComponent<movePlayer>();
        Glow(Obj("pltex2", 0, 0, 0, cg.PlayerObj.transform));
        cg.AiObj = Engine.Prefab("AI");
        cg.AiObj.AddComponent<moveAI>();
        cg.AiObj.AddComponent<Rigidbody>().isKinematic = true;
        Glow(Obj("Aitex2", 0, 0, 0, cg.AiObj.transform));
        singlePlayerMenager spm = Obj("SinglePlayer", 0, 0, 0).AddComponent<singlePlayerMenager>();
        spm.PlayerPrefab = cg.PlayerObj;
        spm.AIPrefab = cg.AiObj;
        Obj("Menu", 0, 0, 0).AddComponent<menu>();
        GameObject player = Obj("PlayerText", 0, 0, 0);
        player.AddComponent<GUIText>();
        player.AddComponent<PlayerText>();
        GameObject ai = Obj("AiText", 0, 0, 0);
        ai.AddComponent<GUIText>();
        ai.AddComponent<AiText>();
        GameObject fps = Obj("FPS", 0, 0, 0);
        fps.AddComponent<GUIText>();
        fps.AddComponent<FPSonBuild>();
        foreach (GameObject go in Engine.All())
            if (go.name == "Cube") go.AddComponent<bounce>();
    }

    static void Samples()
    {
        GameObject move = Obj("MoveSample", 0, 0, 0);
        iTweenPath path = move.AddComponent<iTweenPath>();
        path.pathName = "Path1";
        path.nodes.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(2, 1, 0), new Vector3(4, 0, 0) });
        move.AddComponent<MoveSample>();
        Obj("RotateSample", 0, 2, 0).AddComponent<RotateSample>();
        Obj("SampleInfo", 0, 0, 0).AddComponent<SampleInfo>();
    }

    static void Trail()
    {
        GameObject go = Obj("Trail", 0, 0, 0);
        go.AddComponent<AnimationController>();
        go.AddComponent<Test>().a = go.AddComponent<WeaponTrail>();
    }
}
