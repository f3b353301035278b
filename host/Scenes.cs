// The game's scenes and assets, built in code as the engine's scene and prefab files would hold them;
// each object is named after the field that holds it. The assets are blank where they are art.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and hands them to that scene's script through its public fields. It
/// also fills Resources with the assets those scripts load by path.
/// </summary>
static class Scenes
{
    public static void Build(string name)
    {
        switch (name)
        {
            case "Menu": BuildMenu(); break;
            case "Basis": BuildBasis(); break;
            case "Mission1": BuildMission(); break;
            case "End": BuildEnd(); break;
            // An unknown name only logs to stderr, so after World.Clear the scene stays empty.
            default: Console.Error.WriteLine("no scene " + name); break;
        }
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set without keeping the world position, so x, y and z are relative to the
        // parent, or world coordinates when the parent is null.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static Button Btn(string name, string label, Transform parent)
    {
        GameObject go = Obj(name, parent);
        // The label sits on a child named "Text", where Game.Button finds it through
        // GetComponentInChildren.
        Obj("Text", go.transform).AddComponent<TextMeshProUGUI>().text = label;
        return go.AddComponent<Button>();
    }

    static TMP_Text Txt(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<TextMeshProUGUI>();
    }

    /// <summary>Takes an object out of the scene: an asset only runs through its clones.</summary>
    static GameObject Asset(GameObject go)
    {
        // The object and all its children leave World.objects, so no frame calls their scripts and
        // Show, Active and Camera.main never see them. They are not marked destroyed, so
        // references still test true and Instantiate can copy them back into the scene.
        foreach (GameObject part in go.Tree().ToList()) World.objects.Remove(part);
        return go;
    }

    static void BuildMenu()
    {
        Transform canvas = Obj("Canvas").transform;
        Menu menu = Obj("Menu").AddComponent<Menu>();
        menu.plMain = Obj("plMain", canvas);
        menu.plLoad = Obj("plLoad", canvas);
        menu.plNew = Obj("plNew", canvas);
        // An inactive panel hides its buttons from World.Active, so "click btBack" finds nothing
        // until a script activates plLoad.
        menu.plLoad.SetActive(false);
        menu.plNew.SetActive(false);
        menu.btStart = Btn("btStart", "Start", menu.plMain.transform);
        menu.btLadeMenu = Btn("btLadeMenu", "Laden", menu.plMain.transform);
        menu.btEnde = Btn("btEnde", "Ende", menu.plMain.transform);
        menu.btBack = Btn("btBack", "Zurück", menu.plLoad.transform);
        menu.btBack2 = Btn("btBack2", "Zurück", menu.plNew.transform);
        menu.btNew = Btn("btNew", "Neu", menu.plNew.transform);
        menu.inputSaveName = Obj("inputSaveName", menu.plNew.transform).AddComponent<TMP_InputField>();
        // Built with no parent and taken out of the scene, so the menu script can only use it
        // through clones.
        menu.prefabButton = Asset(Btn("prefabButton", "", null).gameObject);
    }

    static void BuildBasis()
    {
        Transform canvas = Obj("Canvas").transform;
        Basis basis = Obj("Basis").AddComponent<Basis>();
        basis.btMission = Btn("btMission", "Mission", canvas);
        basis.btEnde = Btn("btEnde", "Ende", canvas);
    }

    static void BuildEnd()
    {
        Transform canvas = Obj("Canvas").transform;
        End end = Obj("End").AddComponent<End>();
        end.btBack = Btn("btBack", "Zurück", canvas);
        end.txtResult = Txt("txtResult", canvas);
        end.txtEx = Txt("txtEx", canvas);
    }

    /// <summary>The defence mission: build sites west of the wave spawn points (1075, 460..467).</summary>
    static void BuildMission()
    {
        Transform canvas = Obj("Canvas").transform;
        Kampf kampf = Obj("Kampf").AddComponent<Kampf>();
        kampf.txtGold = Txt("txtGold", canvas);
        kampf.fabrikKauf = Btn("fabrikKauf", "Fabrik 10 G", canvas);
        kampf.turmKauf = Btn("turmKauf", "Turm 15 G", canvas);
        kampf.bunkerKauf = Btn("bunkerKauf", "Bunker 20 G", canvas);
        kampf.heliportKauf = Btn("heliportKauf", "Heliport 200 G", canvas);

        MissionGenerate generate = Obj("MissionGenerate").AddComponent<MissionGenerate>();
        // These loads rely on LoadAssets having run, which Game's constructor does before the
        // first scene; a path with no asset gives null.
        generate.goEnemy1 = (GameObject)Resources.Load("Prefab/EnemyRoboA1");
        generate.goEnemy2 = (GameObject)Resources.Load("Prefab/EnemyRoboE1");
        generate.goEnemy3 = (GameObject)Resources.Load("Prefab/EnemyRoboR");
        generate.goEnemy4 = (GameObject)Resources.Load("Prefab/EnemyRoboK1");

        // Camera.main finds the camera by this exact name; an orthographicSize of 20 below makes
        // the view 40 units high.
        GameObject cam = Obj("Main Camera", null, 1060, 463, -10);
        kampf.cam = cam.AddComponent<Camera>();
        kampf.cam.orthographicSize = 20;
        cam.AddComponent<CameraFollow>();

        // The player's robot, with a body and a collider; the MiniMap follows its transform.
        GameObject roboter = Obj("Roboter", null, 1052, 463);
        roboter.AddComponent<Rigidbody2D>();
        roboter.AddComponent<BoxCollider2D>();
        Obj("MiniMap", null, 1052, 463, -20).AddComponent<MiniMap>().target = roboter.transform;

        // Five x, y pairs; row i becomes "Bauplatz" + (i + 1), so Bauplatz1 stands at (1060, 455)
        // and Bauplatz5 at (1052, 469).
        float[,] sites = { { 1060, 455 }, { 1060, 463 }, { 1060, 471 }, { 1052, 457 }, { 1052, 469 } };
        for (int i = 0; i < sites.GetLength(0); i++)
        {
            GameObject site = Obj("Bauplatz" + (i + 1), null, sites[i, 0], sites[i, 1]);
            site.AddComponent<SpriteRenderer>();
            BoxCollider2D area = site.AddComponent<BoxCollider2D>();
            // 2 units is 30 pixels across at this camera's scale (2 divided by 40/600).
            area.size = new Vector2(2, 2);
            area.isTrigger = true;
            site.AddComponent<Bauplatz>();
        }
    }

    static IEnumerable<Waffe> Weapons()
    {
        // Every weapon of every WaffenTyp, with ids from 0 up to GetCount minus 1 for each type;
        // their Sound and Image names decide which assets LoadAssets makes.
        return Enum.GetValues(typeof(WaffenTyp)).Cast<WaffenTyp>()
            .SelectMany(typ => Enumerable.Range(0, Waffe.GetCount(typ)).Select(id => Waffe.Get(id, typ)));
    }

    /// <summary>A robot or building: a RoboPrefab with its body and collider; it fires from itself.</summary>
    static GameObject Robot(string name, int roboId, bool isEnemy, bool shoot, bool canMove, int waffenId, int waffenId2, float size)
    {
        GameObject go = Obj(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        RoboPrefab robo = go.AddComponent<RoboPrefab>();
        robo.roboId = roboId;
        robo.isEnemy = isEnemy;
        robo.shoot1 = shoot;
        robo.move = canMove;
        // move and canMove start equal; only Heli changes move afterwards.
        robo.canMove = canMove;
        robo.waffenId = waffenId;
        robo.waffenId2 = waffenId2;
        // Both fire points are the object itself, so shots start at its centre; only Heli gets
        // separate fire points.
        robo.firePoint = robo.firePoint2 = go.transform;
        robo.goSchild = go;
        // The built robot leaves the scene and is reached only through Resources and its clones.
        return Asset(go);
    }

    static GameObject Kugel(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        go.AddComponent<Bullet>();
        return Asset(go);
    }

    /// <summary>The assets that the scripts load by path: blank sounds, effects, sprites and prefabs.</summary>
    public static void LoadAssets()
    {
        var assets = Resources.assets;
        // Cleared so that a new Game does not keep the assets of an earlier one.
        assets.Clear();
        // A sound name listed twice builds a second object, whose entry overwrites the first.
        foreach (string sound in new[] { "Musik1", "Musik2", "Explosion1", "Success" }.Concat(Weapons().Select(w => w.Sound)))
        {
            AudioSource source = Obj(sound).AddComponent<AudioSource>();
            source.clip = new AudioClip();
            assets["Sound/" + sound] = Asset(source.gameObject);
        }
        foreach (string effect in new[] { "ImpactEffect1", "ImpactEffect2", "ZerstEffekt" })
            assets["Effekte/" + effect] = Asset(Obj(effect).AddComponent<Animator>().gameObject);
        foreach (string image in Weapons().Select(w => w.Image))
            assets[image] = new Sprite { name = image };

        foreach (string plan in new[] { "FabrikBau", "TurmBau", "BunkerBau", "HeliPortBau" })
            assets["Prefab/" + plan] = Asset(Obj(plan).AddComponent<SpriteRenderer>().gameObject);
        assets["Prefab/EigeneGeb"] = Robot("EigeneGeb", 8, false, false, false, 0, 0, 2);
        assets["Prefab/HeliPort"] = Robot("HeliPort", 9, false, false, false, 0, 0, 2);
        assets["Prefab/Turm7"] = Robot("Turm7", 2, false, true, false, 5, 0, 2);
        assets["Prefab/Bunker"] = Robot("Bunker", 13, false, true, false, 0, 0, 2);
        GameObject heli = Robot("Heli", 12, false, true, false, 0, 0, 2);
        // Heli moves while canMove stays false.
        heli.GetComponent<RoboPrefab>().move = true;
        // The fire points are children 0.6 units left and right of the centre and 0.5 up, in
        // Heli's local space.
        heli.GetComponent<RoboPrefab>().firePoint = Obj("FirePoint", heli.transform, -0.6f, 0.5f).transform;
        heli.GetComponent<RoboPrefab>().firePoint2 = Obj("FirePoint2", heli.transform, 0.6f, 0.5f).transform;
        // Asset runs again because the two fire point objects were created after Robot's own call
        // and joined World.objects; this takes them out with their parent.
        assets["Prefab/Heli"] = Asset(heli);

        // Bullets sit under keys with no "Prefab/" folder.
        assets["Kugel"] = Kugel("Kugel");
        assets["KugelEnemy"] = Kugel("KugelEnemy");
        // Enemies can move and get a 0.8 unit collider, against 2 units for the player's
        // buildings.
        assets["Prefab/EnemyRoboA1"] = Robot("EnemyRoboA1", 10, true, true, true, 5, 5, 0.8f);
        assets["Prefab/EnemyRoboE1"] = Robot("EnemyRoboE1", 6, true, true, true, 0, 0, 0.8f);
        assets["Prefab/EnemyRoboR"] = Robot("EnemyRoboR", 7, true, true, true, 0, 0, 0.8f);
        assets["Prefab/EnemyRoboK1"] = Robot("EnemyRoboK1", 11, true, true, true, 5, 0, 0.8f);
        assets["Prefab/EnemyRoboE3"] = Robot("EnemyRoboE3", 5, true, true, true, 0, 5, 0.8f);
    }
}
