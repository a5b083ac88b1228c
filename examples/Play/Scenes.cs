// Unity's part for this game: builds the Splash, Menu, Loading and Game scenes in code, wired as the scene files
// would wire them, and clicks buttons by name as a UI Button does. Program.cs and the tests play through it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    public static void Begin()
    {
        // The reset comes first, so that objects, coroutines and saved preferences from an earlier
        // run are gone before the builders are registered.
        Engine.Reset();
        Engine.scenes["Splash"] = Splash;
        // Menu and Loading each hold one object. The Menu script gets the label that shows the
        // best score.
        Engine.scenes["Menu"] = () => Obj("Menu").AddComponent<Menu_Script>().highscore = Label("highscore");
        Engine.scenes["Loading"] = () => Obj("Loading").AddComponent<Loading_level>();
        Engine.scenes["Game"] = Game;
        // LoadLevel only records the name. Splash is built at the end of the first frame that
        // Engine.Run plays, so until then there are no objects and no buttons to click.
        Application.LoadLevel("Splash");
    }

    static void Splash()
    {
        var bs = Obj("Branding_Manager").AddComponent<Branding_script>();
        bs.More_Games_Link = "https://example.com/more-games";
        bs.Rating_link = "https://example.com/rate";
        bs.facebookLink = "https://example.com/facebook";
        bs.twitterLink = "https://example.com/twitter";
        bs.Admob_Code = "admob-placeholder";
        Obj("Splash").AddComponent<Loading_game_scene>();
    }

    static void Game()
    {
        // Templates are built first and then taken out of the scene with Engine.Prefab, so they
        // get no Start or Update and Find does not see them. Awake has already run on them while
        // they were built. The game copies them with Instantiate.
        var spark = Engine.Prefab(Obj("spark"));
        var explosion = Engine.Prefab(Obj("explosion"));
        var bullet = Solid(Obj("bullet"), "bullet", 0.5f, 4);
        bullet.AddComponent<bullet_script>();
        Engine.Prefab(bullet);
        var box = Solid(Obj("box"), "enemy", 2, 2);
        var bx = box.AddComponent<Boxes_script>();
        (bx.spark, bx.explosion, bx.health) = (spark, explosion, 20);
        Engine.Prefab(box);

        // The tile's children sit at offsets from it: lane points at x −1 and 1 with z 100, the
        // spawner trigger at z 72, a coin at z 20 and the obstacle spawner at z 40.
        var tile = Obj("street_tile");
        var st = tile.AddComponent<street_tile>();
        st.car1 = Car("car1", spark, explosion);
        st.car2 = Car("car2", spark, explosion);
        st.s1 = Obj("s1", tile, -1, 100).transform;
        st.s2 = Obj("s2", tile, 1, 100).transform;
        Solid(Obj("Spawner", tile, 0, 72), "Untagged", 20, 1).AddComponent<Spawner_script_hit>();
        Solid(Obj("coin", tile, 0, 20), "coin", 1, 1).AddComponent<coin_script>();
        Obj("obstacles_spawner", tile, 0, 40).AddComponent<obstacles_spawner>().OB = box;
        Engine.Prefab(tile);
        // Instantiate remaps only references into the copied tree. The copy's s1 and s2 point at
        // the copy's own lane points, while car1, car2 and OB keep pointing at their prefabs,
        // because those lie outside the tile.
        Object.Instantiate(tile, default, Quaternion.identity);

        var gm = Obj("Game_Manager").AddComponent<Game_Manager>();
        gm.AS = gm.gameObject.AddComponent<AudioSource>();
        gm.current_score = Label("current_score");
        gm.highscore = Label("highscore");
        gm.money = Label("money");
        (gm.unmuted_s, gm.muted_s) = (new Sprite { name = "unmuted" }, new Sprite { name = "muted" });
        gm.mute_btn_s = Obj("mute_btn").AddComponent<Image>();
        // Print reads the sprite name of each shown Image, so the mute button starts with the
        // unmuted sprite.
        gm.mute_btn_s.sprite = gm.unmuted_s;
        // Both screens start hidden.
        gm.pause_screen = Screen("pause_screen", "Paused");
        gm.death_screen = Screen("death_screen", "Game Over");
        // The tests expect AudioManager to play on an explosion and AudioManager2 on a spark.
        Obj("AudioManager").AddComponent<AudioSource>();
        Obj("AudioManager2").AddComponent<AudioSource>();

        // The Buggy starts behind the first tile and drives at 28 units/s, faster than a car that has just set off,
        // so it meets the cars and boxes that its fire has not cleared in time.
        var buggy = gm.player = Solid(Obj("Buggy", null, 0, -100), "Player", 2, 4);
        var g = buggy.AddComponent<guns>();
        // The barrels sit half a unit to either side of the Buggy and 2 units ahead of it; the
        // tests tell shots apart by these x positions.
        g.gun1 = Obj("gun1", buggy, -0.5f, 2).transform;
        g.gun2 = Obj("gun2", buggy, 0.5f, 2).transform;
        g.fr_txt = Label("fr_txt");
        g.dmg_txt = Label("dmg_txt");
        g.fr_price = Label("fr_price");
        g.dmg_price = Label("dmg_price");
        g.projectile = bullet;
        buggy.AddComponent<AudioSource>();
        var ht = buggy.AddComponent<hit_trigger>();
        ht.GM = gm;
        // hit_trigger is given the tile prefab through street_spawning, not the copy that is in
        // play.
        ht.ss = Obj("street").AddComponent<street_spawning>();
        ht.ss.street_tile = tile;
        buggy.AddComponent<Drive>().speed = 28;

        // TOD_Sky is added first, so its Awake has already set TOD_Sky.Instance. The XML is read
        // from src/Sky.xml beside the built program, and File.ReadAllText throws if that file is
        // missing, which stops the Game build.
        Obj("Sky").AddComponent<TOD_Sky>().gameObject.AddComponent<LoadSkyFromFile>().textAsset =
            new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "src", "Sky.xml")));
        // Each helper sits on an object that already has the part it drives; the two weather
        // helpers are set to follow Storm.
        With<Light, LightAtNight>("street_lamp");
        With<AudioSource, AudioAtDay>("birds");
        With<AudioSource, AudioAtTime>("traffic");
        With<ParticleSystem, ParticleAtWeather>("rain").type = TOD_WeatherType.Storm;
        With<Renderer, RenderAtWeather>("rain_clouds").type = TOD_WeatherType.Storm;
    }

    static GameObject Car(string name, GameObject spark, GameObject explosion)
    {
        var car = Solid(Obj(name), "enemy", 3, 5);
        var cs = car.AddComponent<car_script>();
        (cs.spark, cs.explosion) = (spark, explosion);
        // The siren and its two lights are children of the car, and the recursion in Prefab takes
        // all three levels out of the scene.
        var sr = Obj("siren", car).AddComponent<siren>();
        sr.light1 = Obj("light1", sr.gameObject);
        sr.light2 = Obj("light2", sr.gameObject);
        return Engine.Prefab(car);
    }

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        // The parent is set while the new object is still at the origin, and localPosition is
        // written after that. So x and z are offsets from the parent, or world coordinates when
        // there is none, and y is always 0.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    // A tagged object with a trigger box of that width and length.
    static GameObject Solid(GameObject go, string tag, float width, float length)
    {
        go.tag = tag;
        // Every solid is 2 high and sits at y 0, so only x and z decide a hit. Boxes overlap on y
        // only when their centres are less than 2 apart.
        go.AddComponent<Collider>().size = new Vector3(width, 2, length);
        return go;
    }

    /// <summary>
    /// A new Text has null text, which prints as "name: ".
    /// </summary>
    static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static GameObject Screen(string name, string text)
    {
        var screen = Obj(name);
        Label(name + "_text", screen).text = text;
        // Find, FindObjectsOfType, Click and Print all skip the hidden screen and its text child,
        // because activeInHierarchy follows the parent.
        screen.SetActive(false);
        return screen;
    }

    // An object with a component and the Time of Day helper that requires it.
    public static THelper With<TPart, THelper>(string name) where TPart : Component, new() where THelper : Component, new()
    {
        var go = Obj(name);
        go.AddComponent<TPart>();
        return go.AddComponent<THelper>();
    }

    public static void Click(string button)
    {
        // Takes the first active MonoBehaviour, in object creation order, that has a public
        // parameterless method of that name. It does not check enabled. A button whose script lies
        // on a hidden screen cannot be clicked until that screen is shown. Any exception the
        // method throws arrives wrapped in TargetInvocationException.
        var target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(button, Type.EmptyTypes) != null);
        if (target == null)
            Console.WriteLine("no button " + button);
        else
            target.GetType().GetMethod(button, Type.EmptyTypes).Invoke(target, null);
    }

    public static void Print()
    {
        // A Text prints as its name and text, and an Image as its name and sprite name; any other
        // Behaviour maps to null and is dropped. For example, a Text named money holding 30 prints
        // "money: 30", after the level name and in object creation order.
        var shown = Object.FindObjectsOfType<Behaviour>().Select(b => b is Text t ? b.name + ": " + t.text : b is Image i ? b.name + ": " + i.sprite.name : null);
        Console.WriteLine(string.Join(" | ", shown.Where(s => s != null).Prepend(Application.loadedLevelName)));
    }
}

/// <summary>
/// Stands in for the player's driving, which is not among the game's scripts: the Buggy goes forward at a steady speed.
/// </summary>
public class Drive : MonoBehaviour
{
    /// <summary>
    /// Units per second along the Buggy's own forward.
    /// </summary>
    public float speed;

    void Update()
    {
        // At a deltaTime of 1/60 s, each frame moves the Buggy 28/60 ≈ 0.47 units. With timeScale
        // 0, deltaTime is 0, so a pause stops the drive.
        transform.Translate(0, 0, speed * Time.deltaTime);
    }
}
