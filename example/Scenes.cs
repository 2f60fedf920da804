/*
 * Builds a scene by its name when Host.BuildScene calls Build. It creates GameObjects, adds the
 * scripts and the components those scripts read, and fills their fields. Every object made through
 * Button or Screen is entered in buttons with the script it reaches, which is the table the click
 * command looks up. Shots, explosions, stages and units are handed to Host.Prefab, and scripts
 * receive them through their fields. Object names matter, because the commands find objects by
 * those names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

/// <summary>
/// Builds each scene that the scripts load, as the editor's scenes and inspector would: the objects, the components
/// and the field values that the scripts read, and the prefabs that they instantiate.
/// </summary>
public static class Scenes
{
    // The script that each button or event trigger calls.
    public static readonly Dictionary<GameObject, MonoBehaviour> buttons = new Dictionary<GameObject, MonoBehaviour>();

    /// <summary>
    /// The layer given to every platform. Controlled turns it into the ground mask 1 &lt;&lt; 8 =
    /// 256.
    /// </summary>
    const int groundLayer = 8;

    public static void Build(string name)
    {
        Debug.Log("scene " + name);
        // A name not listed here builds nothing and leaves an empty scene.
        if (name == "intro")
            Screen<introscreencode>();
        else if (name == "mainmenu")
            Screen<mainmenuscreept>().gamemusic = Music("gamemusic");
        else if (name == "settingscreensetting")
        {
            setting s = Screen<setting>();
            s.volumecntrol = Make("volumecntrol").AddComponent<Slider>();
            s.sfxvolumecntrol = Make("sfxvolumecntrol").AddComponent<Slider>();
            s.gamemusic = Music("gamemusic");
            s.SFXsound = Make("SFXsound").AddComponent<AudioSource>();
        }
        else if (name == "tutorial")
        {
            tutorial t = Screen<tutorial>();
            t.img1 = Make("img1").AddComponent<Image>();
            t.img2 = Make("img2").AddComponent<Image>();
            t.img3 = Make("img3").AddComponent<Image>();
            // Only img1 starts active.
            t.img2.gameObject.SetActive(false);
            t.img3.gameObject.SetActive(false);
            t.gamemusic = Music("gamemusic");
        }
        else if (name == "facebooklog")
            Facebook();
        else if (name == "store")
            Store();
        else if (name == "prectice")
            Practice();
        else if (name == "DemoWorker-Scene")
            Match();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool rect = false)
    {
        // With rect set, the object gets a RectTransform in place of its Transform, which
        // Carousel's casts of transform to RectTransform need.
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        // The position is set after parenting, so x and y are relative to the parent.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static T Screen<T>(string name = null) where T : MonoBehaviour
    {
        // Unless a name is given, the object is named after the script type. For example,
        // Screen<setting>() makes "setting", so "click setting <method>" reaches the script.
        GameObject go = Make(name ?? typeof(T).Name);
        T script = go.AddComponent<T>();
        Button(go, script);
        return script;
    }

    static GameObject Button(GameObject go, MonoBehaviour target)
    {
        go.AddComponent<Button>();
        // Commands reach the script through this entry. The Button component itself is never used
        // by the click command.
        buttons[go] = target;
        return go;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, 0, 0, parent).AddComponent<Text>();
    }

    // Music plays on awake.
    static AudioSource Music(string name)
    {
        AudioSource a = Make(name).AddComponent<AudioSource>();
        a.Play();
        return a;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static void Facebook()
    {
        // Both scripts have a dialogusername and a dialogprofilpic. The prefixes keep the object
        // names distinct, so a lookup by name finds the intended one.
        FBscript f = Screen<FBscript>();
        f.dialogLoggedin = Make("FBscript.dialogLoggedin");
        f.dialogLoggedOut = Make("FBscript.dialogLoggedOut");
        // The username and picture are children of the logged-in dialog, so hiding that dialog
        // hides them as well.
        f.dialogusername = Label("FBscript.dialogusername", f.dialogLoggedin).gameObject;
        f.dialogprofilpic = Make("FBscript.dialogprofilpic", 0, 0, f.dialogLoggedin).AddComponent<Image>().gameObject;
        f.erortxt = Label("erortxt");
        facebscreept d = Screen<facebscreept>();
        d.dialogelogedin = Make("dialogelogedin");
        d.dialogelogedout = Make("dialogelogedout");
        d.dialogusername = Label("facebscreept.dialogusername", d.dialogelogedin).gameObject;
        d.dialogprofilpic = Make("facebscreept.dialogprofilpic", 0, 0, d.dialogelogedin).AddComponent<Image>().gameObject;
        Screen<fbnew1>();
    }

    static void Store()
    {
        MyStoreClass s = Screen<MyStoreClass>();
        s.txt1 = Label("txt1");
        s.txt2 = Label("txt2");
        s.txt3 = Label("txt3");
        s.txt4 = Label("txt4");
        scroling c = Screen<scroling>();
        // Carousel fills the panel, bttn and center fields through out parameters. The four
        // buttons sit at x 0, 300, 600 and 900.
        Carousel(c, 4, out c.panel, out c.bttn, out c.center);
    }

    // A panel of buttons 300 apart that slides past a centre marker.
    static void Carousel(MonoBehaviour script, int count, out RectTransform panel, out UnityEngine.UI.Button[] bttn, out RectTransform center)
    {
        // Only the panel is registered for the script. The buttons made below are not in the
        // table, so clicking "bttn0" gives "is not a button".
        panel = (RectTransform)Button(Make("panel", 0, 0, null, true), script).transform;
        bttn = new UnityEngine.UI.Button[count];
        for (int i = 0; i < count; i++)
            bttn[i] = Make("bttn" + i, i * 300, 0, panel.gameObject, true).AddComponent<UnityEngine.UI.Button>();
        // The centre marker is not a child of the panel, so moving the panel leaves it in place.
        center = (RectTransform)Make("center", 0, 0, null, true).transform;
    }

    static GameObject Platform(string name, float x, float y, float width, float height, GameObject parent)
    {
        GameObject go = Make(name, x, y, parent);
        // Every platform gets both the platform tag and groundLayer, the layer that Controlled
        // sets as ground.
        go.tag = "platform";
        go.layer = groundLayer;
        // The collider is centred on the object. A platform at y -0.5 with height 1 therefore has
        // its top at y 0.
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return go;
    }

    static T Trigger<T>(GameObject go, string tag) where T : Collider2D
    {
        go.tag = tag;
        T c = go.AddComponent<T>();
        // A trigger reports overlaps without pushing other bodies.
        c.isTrigger = true;
        return c;
    }

    // A body two high that stands on the ground layer, with the children its controller looks up.
    static GameObject Body(string name, string tag, float x, float y, bool weapons)
    {
        GameObject go = Make(name, x, y);
        go.tag = tag;
        go.AddComponent<Rigidbody2D>();
        // The box is 1 wide and 2 high and centred, so a body at y 1 spans y 0 to 2. GroundCheck
        // and CeilingCheck sit at its bottom and top edges.
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        go.AddComponent<Animator>();
        Make("grafics", 0, 0, go);
        Make("GroundCheck", 0, -1, go);
        Make("CeilingCheck", 0, 1, go);
        if (weapons)
        {
            GameObject hand = Make("hand", 0, 0.5f, go);
            foreach (string gun in new[] { "canon", "lesergun", "launcher" })
            {
                GameObject g = Make(gun, 0, 0, hand);
                Make("FirePoint", 0.6f, 0, g);
                // Only canon starts active. The other two guns exist under hand but are hidden.
                g.SetActive(gun == "canon");
            }
        }
        return go;
    }

    static T Controlled<T>(GameObject body) where T : MonoBehaviour
    {
        T script = body.AddComponent<T>();
        // The component is looked up after T is added, so an sPlatformerCharacter2D that comes
        // with T is found. The mask 1 << 8 selects groundLayer only.
        Host.Set(body.GetComponent<sPlatformerCharacter2D>(), "m_WhatIsGround", (LayerMask)(1 << groundLayer));
        return script;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject go = Make(name);
        go.tag = tag;
        return Host.Prefab(go);
    }

    static GameObject Explosion()
    {
        GameObject go = Prefab("explosionPrefab");
        // The blast is a trigger circle of radius 1.6 tagged bomblast. Every shot made with this
        // explosion shares it.
        Trigger<CircleCollider2D>(go, "bomblast").radius = 1.6f;
        return go;
    }

    // A shot: a small trigger with a body, its bounce sound and its explosion.
    static T Shot<T>(string name, GameObject explosion, float gravity) where T : MonoBehaviour
    {
        GameObject go = Prefab(name);
        // Gravity 1 makes bullets and bottles fall. Gravity 0 leaves missiles unaffected by
        // gravity.
        go.AddComponent<Rigidbody2D>().gravityScale = gravity;
        Trigger<CircleCollider2D>(go, "Untagged").radius = 0.2f;
        go.AddComponent<AudioSource>();
        T script = go.AddComponent<T>();
        // The explosion and the shot's own AudioSource are written to the script's fields by name
        // through Host.Set. The source is added before the script so that GetComponent finds it.
        Host.Set(script, "explosionPrefab", explosion);
        Host.Set(script, "bouncesound", go.GetComponent<AudioSource>());
        return script;
    }

    static void Practice()
    {
        GameObject explosion = Explosion();
        GameObject gm = Make("_GM");
        GameObject world = Make("world");
        // The ground spans x -5 to 25 with its top at y 0. The ledge spans x 6.5 to 9.5 and y 2.85
        // to 3.15.
        Platform("ground", 10, -0.5f, 30, 1, world);
        Platform("ledge", 8, 3, 3, 0.3f, world);
        Make("Main Camera", 0, 2).AddComponent<Camera>().gameObject.tag = "MainCamera";
        // Camera.main finds the camera by the MainCamera tag set on the line before. This line
        // then moves it from z 0 to z -10, in front of the scene.
        Camera.main.transform.position = new Vector3(0, 2, -10);

        // The player stands at y 1, so its 2-high box rests on the ground top at y 0.
        GameObject player = Body("player", "Player", 0, 1, true);
        Controlled<sPlayerdata>(player);
        splayerscreept p = player.AddComponent<splayerscreept>();
        p.player = player.transform;
        p.plheltbar = Make("plheltbar").AddComponent<Image>();

        GameObject dummy = Body("dummy", "dummy", 0, 0, false);
        dummy.AddComponent<precticdummy>().playergrafic = dummy.transform.Find("grafics");
        // The dummy is fully set up in the scene before it is handed to Host.Prefab, and
        // sgamemaneger gets this object as its dummy.
        Host.Prefab(dummy);

        // The bullet, muzzle flash and arrow made here are shared by sgamemaneger, the robot and
        // the free gun.
        Transform bullet = Shot<sbulet>("buletobj", explosion, 1).transform;
        Transform flash = Prefab("musalflashpreefab").transform;
        Transform arrow = Prefab("targetarow").transform;
        sMissileMove missile = Shot<sMissileMove>("missilobj", explosion, 0);
        // The particles are a child of the missile prefab, so each copy of the missile brings its
        // own.
        Make("particles", 0, 0, missile.gameObject).AddComponent<ParticleEmitter>();

        sgamemaneger s = gm.AddComponent<sgamemaneger>();
        // Registering _GM lets "click _GM <method>" reach sgamemaneger.
        Button(gm, s);
        s.myplayer = player;
        s.dummy = dummy;
        s.angelbtn = Button(Make("angelbtn"), s);
        s.shootbtn = Button(Make("shootbtn"), s);
        // These three buttons reach s by click but are not kept in any field of s.
        foreach (string b in new[] { "canonbtn", "lesergunbtn", "launcherbtn" })
            Button(Make(b), s);
        s.targetarow = arrow;
        s.buletobj = bullet;
        s.missilobj = missile.transform;
        s.bottellobj = Shot<sbottelbomb>("bottellobj", explosion, 1).transform;
        s.musalflashpreefab = flash;
        s.pawrsoot = Make("pawrsoot").AddComponent<Image>();
        s.timertext = Label("timertext");

        GameObject robot = Body("robot", "Untagged", 12, 1, false);
        aui2d r = Controlled<aui2d>(robot);
        r.Player = player.transform;
        r.myhand = Make("myhand", 0, 0.5f, robot).transform;
        r.firepoint = Make("firepoint", 1, 0, r.myhand.gameObject).transform;
        r.buletobj = bullet;
        r.musalflashpreefab = flash;
        r.targetarow = arrow;

        simpelenimy e = Make("simpelenimy", -15, 1).AddComponent<simpelenimy>();
        e.Player = player.transform;

        // A gun held by no body, with its FirePoint one unit to its right.
        GameObject freegun = Make("gun", -3, 4);
        freegun.AddComponent<handmove>();
        Make("FirePoint", 1, 0, freegun);
        gun g = freegun.AddComponent<gun>();
        g.targetarow = arrow;
        g.buletobj = bullet;
        g.musalflashpreefab = flash;

        Screen<buttontest>();
    }

    static void Match()
    {
        GameObject explosion = Explosion();
        GameObject gm = Make("_GM");
        gamemaneger m = gm.AddComponent<gamemaneger>();
        Button(gm, m);
        // OnJoinedInstantiate gets the same gamemaneger through its GameManeger field.
        OnJoinedInstantiate join = gm.AddComponent<OnJoinedInstantiate>();
        join.GameManeger = m;
        Make("Main Camera", 0, 2).AddComponent<Camera>().gameObject.tag = "MainCamera";
        Camera.main.transform.position = new Vector3(0, 2, -10);
        Camera.main.gameObject.AddComponent<parelexing>();

        m.gamewin = Make("gamewin").AddComponent<AudioSource>();
        m.gamelose = Make("gamelose").AddComponent<AudioSource>();
        m.gamemusic = Music("gamemusic");
        m.timertext = Label("timertext");
        // Hidden returns the object, so the component is added to it while it is inactive. The win
        // screen parts all start hidden.
        m.winnbg = Hidden(Make("winnbg")).AddComponent<Image>();
        m.winertext = Hidden(Make("winertext")).AddComponent<Text>();
        m.winercomptext = Hidden(Make("winercomptext")).AddComponent<Text>();
        m.PlheltbarT1P1 = Make("pl1heltbar").AddComponent<Image>();
        m.PlheltbarT1P2 = Make("pl2heltbar").AddComponent<Image>();
        m.PlheltbarT1P3 = Make("pl3heltbar").AddComponent<Image>();
        m.PlheltbarT2P1 = Make("t2pl1heltbar").AddComponent<Image>();
        m.PlheltbarT2P2 = Make("t2pl2heltbar").AddComponent<Image>();
        m.PlheltbarT2P3 = Make("t2pl3heltbar").AddComponent<Image>();
        m.Loadingimg = Make("loadingimg").AddComponent<Image>();
        m.Loadingimg.gameObject.AddComponent<hints>().hinttxt = Label("hinttxt", m.Loadingimg.gameObject);
        m.pawrsoot = Make("pawrsoot").AddComponent<Image>();
        m.stageplace = Make("stageplace").transform;
        m.targetarow = Prefab("targetarow").transform;
        m.musalflashpreefab = Prefab("musalflashpreefab").transform;
        m.buletobj = Shot<bulet>("buletobj", explosion, 1).transform;
        m.missilobj = Shot<bulet>("missilobj", explosion, 0).transform;
        m.bottellobj = Shot<bottelbomb>("bottellobj", explosion, 1).transform;
        foreach (string b in new[] { "anglebtn", "shootbtn", "canonbtn", "lesergunbtn", "launcherbtn" })
            m.turnobject.Add(Hidden(Button(Make(b), m)));

        GameObject choice = Make("playersilectionscreept");
        playersilectionscreept p = choice.AddComponent<playersilectionscreept>();
        Button(choice, p);
        Carousel(p, 8, out p.panel, out p.bttn, out p.center);
        // Carousel made the panel and the centre at the root. Setting parent keeps their world
        // position, and since choice sits at 0, their local position stays 0.
        p.panel.parent = choice.transform;
        p.center.parent = choice.transform;
        p.buypopup = Hidden(Make("playersilectionscreept.buypopup", 0, 0, choice));
        p.yesnobtn = Hidden(Button(Make("playersilectionscreept.yesnobtn", 0, 0, choice), p));
        p.objectname = Label("playersilectionscreept.objectname", p.buypopup);
        // Hidden returns the GameObject, so the Text is fetched back from it.
        p.error = Hidden(Label("error", choice).gameObject).GetComponent<Text>();
        // The choice object goes into the script's own levelsilectionlist and into the manager's
        // playersilectionlist.
        p.levelsilectionlist.Add(choice);
        m.playersilectionlist.Add(choice);

        GameObject levels = Make("levelselection");
        levelsilection l = levels.AddComponent<levelsilection>();
        Button(levels, l);
        l.GameManeger = m;
        l.buypopup = Hidden(Make("levelsilection.buypopup", 0, 0, levels));
        l.yesnobtn = Hidden(Button(Make("levelsilection.yesnobtn", 0, 0, levels), l));
        l.objectname = Label("levelsilection.objectname", l.buypopup);
        m.levelselection = levels;

        // stage0 gets the portals and stage1 the lava spawner, and both become prefabs.
        Stage("stage0", false, explosion);
        Stage("stage1", true, explosion);
        // Each character's three units.
        for (int i = 1; i <= 3; i++)
        {
            // This makes six units: players 1 to 3 of team 0 and of team 1, each a prefab with a
            // PhotonView.
            Unit("team 0 player" + i);
            Unit("team 1 player" + i);
        }
    }

    // A stage: the ground with a ledge over the middle, the spawn points of both sides, the parallax layers, and
    // either two portals or the lava spawner.
    static void Stage(string name, bool lava, GameObject explosion)
    {
        GameObject stage = Make(name);
        Platform("platform", 0, -0.5f, 24, 1, stage);
        Platform("ledge", 0, 3, 2, 0.3f, stage);
        string[] points = { "spaonpointA", "spaonpointA2", "spaonpointA3", "spaonpointB", "spaonpointB2", "spaonpointB3" };
        for (int i = 0; i < 6; i++)
            Make(points[i], i < 3 ? -6 + 2 * i : 2 + 2 * (i - 3), 1.5f, stage);
        // The layers are set apart in z: background at -0.5, ground at -1 and foreground at -2.
        // The local position is set again because Make takes only x and y.
        Make("background", 0, 0, stage).transform.localPosition = new Vector3(0, 0, -0.5f);
        Make("ground", 0, 0, stage).transform.localPosition = new Vector3(0, 0, -1);
        Make("forgraund", 0, 0, stage).transform.localPosition = new Vector3(0, 0, -2);
        if (lava)
        {
            GameObject ball = Prefab("lavabal");
            ball.AddComponent<lawa>().explosionPrefab = explosion;
            adlava spawner = Make("adlava", -9, -4, stage).AddComponent<adlava>();
            spawner.lavabal = ball;
            spawner.pos = Make("pos", 0, 0, spawner.gameObject);
        }
        else
        {
            // The two portals sit at x -10 and 10, y 5, each tagged with its own colour.
            Trigger<BoxCollider2D>(Make("portelblue", -10, 5, stage), "portelblue");
            Trigger<BoxCollider2D>(Make("portelred", 10, 5, stage), "portelred");
        }
        Host.Prefab(stage, true);
    }

    static void Unit(string name)
    {
        // Every unit uses the Player tag and starts at 0, 0, carrying all three guns.
        GameObject unit = Body(name, "Player", 0, 0, true);
        unit.AddComponent<PhotonView>();
        Controlled<sPlayerdata>(unit);
        unit.AddComponent<playerscreept>().player = unit.transform;
        Host.Prefab(unit, true);
    }
}
