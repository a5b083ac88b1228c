using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each job in JOBS.md, in its order.
/// </summary>
public class JobTests : PlayTest
{
    [Fact]
    public void Splash_keeps_the_branding_manager_inits_the_ads_and_opens_the_menu_after_3_s()
    {
        // The init line must already be in output before this test plays any frame of its own.
        Assert.Contains("AdMob: init admob-placeholder", output.ToString());
        // 2.8 s is 168 frames and the next 0.2 s is 12 more, 180 in all, which is 3 s: the level
        // must still be Splash after the first run and Menu after the second.
        Engine.Run(2.8f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Application.loadedLevelName);
        // A level change kills every root object that is not kept, so finding the branding manager
        // in Menu shows that it was passed to DontDestroyOnLoad.
        Assert.True(GameObject.Find("Branding_Manager"));
    }

    [Fact]
    public void Menu_shows_the_best_score_starts_the_game_and_quits()
    {
        Load("Menu");
        Assert.Equal("0 M", Shown("highscore"));
        PlayerPrefs.SetInt("Score", 42);
        // Loading Menu again makes it read the Score just saved.
        Load("Menu");
        Assert.Equal("42 M", Shown("highscore"));
        // quit_btn only clears Application.isPlaying, which ends the loop in Program.cs.
        // Engine.Run ignores that flag, so start_game still loads the next level.
        Scenes.Click("quit_btn");
        Assert.False(Application.isPlaying);
        Scenes.Click("start_game");
        // 0.05 s is 3 frames, and a level load takes effect at the end of a frame.
        Engine.Run(0.05f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void Link_buttons_in_menu_and_game_open_the_branding_links()
    {
        // The links are fetched before Menu loads; since the manager survives loads, the same
        // links hold in both scenes.
        var bs = One<Branding_script>();
        Load("Menu");
        foreach (var button in new[] { "more_games", "rate_game", "facebook", "twitter" })
            Scenes.Click(button);
        Game();
        foreach (var button in new[] { "more_games", "rate_btn", "facebook", "twitter" })
            Scenes.Click(button);
        var links = new[] { bs.More_Games_Link, bs.Rating_link, bs.facebookLink, bs.twitterLink };
        // Each OpenURL line loses its 8-character prefix and any trailing carriage return. The
        // menu's four links must come first, then the game's, each in link order.
        var opened = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8).Trim());
        Assert.Equal(links.Concat(links), opened);
    }

    [Fact]
    public void Loading_requests_an_ad_sends_the_event_and_loads_the_game_after_5_s()
    {
        Load("Loading");
        Assert.Contains("AdMob: interstitial requested", output.ToString());
        Assert.Contains("Analytics: event Level/starting", output.ToString());
        // 4.8 s is 288 frames and the next 0.2 s is 12 more, 300 in all, which is 5 s.
        Engine.Run(4.8f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void Game_adds_a_point_a_second_and_shows_score_best_and_money()
    {
        PlayerPrefs.SetInt("Score", 7);
        PlayerPrefs.SetInt("money", 30);
        Game();
        // 5 s is 300 frames; the range 5 to 6 allows for where in time the first point falls.
        Engine.Run(5);
        var gm = One<Game_Manager>();
        Assert.InRange(gm.score, 5, 6);
        // The current score, at most 6, stays under the saved 7, so the best label still reads 7
        // M. Money is shown with no unit.
        Assert.Equal(new[] { gm.score + " M", "7 M", "30" }, new[] { "current_score", "highscore", "money" }.Select(Shown));
    }

    [Fact]
    public void Mute_toggles_the_volume_and_pause_stops_and_restarts_time()
    {
        Game();
        var image = One<Game_Manager>().mute_btn_s;
        // Each click toggles: first volume 0 with the muted sprite, then volume 1 with the unmuted
        // one again.
        Scenes.Click("mute_btn");
        Assert.Equal((0f, "muted"), (AudioListener.volume, image.sprite.name));
        Scenes.Click("mute_btn");
        Assert.Equal((1f, "unmuted"), (AudioListener.volume, image.sprite.name));
        var gm = One<Game_Manager>();
        Scenes.Click("pause_btn");
        int score = gm.score;
        // While paused, timeScale is 0, so deltaTime is 0 for all 120 frames and nothing that
        // counts time moves on. The score must not change, and the volume is also 0.
        Engine.Run(2);
        Assert.Equal((0f, 0f, score), (Time.timeScale, AudioListener.volume, gm.score));
        Assert.True(GameObject.Find("pause_screen"));
        Scenes.Click("continue_btn");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        // Find skips inactive objects, so null here shows that continue hid the pause screen
        // again.
        Assert.Null(GameObject.Find("pause_screen"));
    }

    [Fact]
    public void A_crash_ends_the_run_and_retry_and_menu_go_on_with_time_running()
    {
        var buggy = Game();
        var gm = One<Game_Manager>();
        Engine.Run(2);
        gm.coins = 15;
        // A car copy placed on the Buggy overlaps it at once. Within 3 frames the crash must hide
        // the Buggy, show the death screen, start the manager's sound, and save both the score and
        // the 15 coins.
        Object.Instantiate(One<street_tile>().car1, buggy.transform.position, Quaternion.identity);
        Engine.Run(0.05f);
        Assert.False(buggy.activeSelf);
        Assert.True(GameObject.Find("death_screen"));
        Assert.True(gm.AS.isPlaying);
        Assert.Equal((gm.score, 15), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("money")));
        // Pause is pressed first, and retry and later menu must still leave timeScale at 1.
        Scenes.Click("pause_btn");
        Scenes.Click("retry_game");
        Engine.Run(0.05f);
        Assert.Equal(("Loading", 1f), (Application.loadedLevelName, Time.timeScale));
        Game();
        Scenes.Click("pause_btn");
        Scenes.Click("menu_btn");
        Engine.Run(0.05f);
        Assert.Equal(("Menu", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void Coins_spin_and_a_pickup_gains_5_coins_and_removes_the_coin()
    {
        var buggy = Game();
        var coin = One<coin_script>();
        // The coin must already have turned. Its rotated x axis keeps less than 0.99 of its length
        // along x, which is a turn of more than about 8 degrees, since cos 8.1° ≈ 0.99.
        Assert.True((coin.transform.rotation * new Vector3(1, 0, 0)).x < 0.99f);
        buggy.transform.position = coin.transform.position;
        Engine.Run(0.05f);
        Assert.Equal(5, One<Game_Manager>().coins);
        Assert.False(coin);
    }

    [Fact]
    public void The_buggy_fires_every_fire_rate_from_alternate_barrels_and_bullets_fly_for_3_s()
    {
        var buggy = Game();
        var g = One<guns>();
        // 0.8 s is 48 frames; by then the first bullet exists and has left from gun1's x.
        Engine.Run(0.8f);
        var first = One<bullet_script>().transform;
        Assert.Equal(g.gun1.position.x, first.position.x);
        Assert.True(Playing("Buggy"));
        float z = first.position.z;
        Engine.Run(0.1f);
        // 20 units in 0.1 s, or 6 frames, is 200 units a second, checked to within half a unit.
        Assert.Equal(z + 20, first.position.z, 0.5f);
        Engine.Run(0.75f);
        // By 1.65 s a later shot has come from gun2, so the barrels alternate.
        Assert.Equal(g.gun2.position.x, Object.FindObjectsOfType<bullet_script>().Last().transform.position.x);
        // A bullet placed at x 50 hits nothing, so only its 3 s lifetime can remove it: it must
        // still be there at 2.95 s and gone by 3.05 s.
        var astray = Object.Instantiate(g.projectile, new Vector3(50, 0, 0), Quaternion.identity);
        Engine.Run(2.95f);
        Assert.True(astray);
        Engine.Run(0.1f);
        Assert.False(astray);
    }

    [Fact]
    public void Upgrades_spend_doubling_prices_and_are_kept_after_a_restart()
    {
        PlayerPrefs.SetInt("money", 1000);
        Game();
        Scenes.Click("upgrade_fr");
        Scenes.Click("upgrade_dmg");
        Scenes.Click("upgrade_dmg");
        // The asserted numbers show prices that start at 100 and double after each purchase. 100
        // for fire rate plus 100 and 200 for damage leave 1000 − 400 = 600, and the next prices
        // shown are 200 and 400.
        Assert.Equal(600, PlayerPrefs.GetInt("money"));
        // Loading Game again shows that the upgrades and the money come back from PlayerPrefs.
        Game();
        var g = One<guns>();
        Assert.Equal((0.7f, 25f, 600), (g.fire_rate, g.dmg, One<Game_Manager>().coins));
        Assert.Equal(new[] { "0.7", "25", "Upgrade 200", "Upgrade 400" }, new[] { "fr_txt", "dmg_txt", "fr_price", "dmg_price" }.Select(Shown));
    }

    [Fact]
    public void Cars_start_in_a_lane_speed_up_take_the_buggys_damage_and_explode()
    {
        Game();
        // With the guns off, no bullet of the Buggy's can reach the car.
        One<guns>().enabled = false;
        var car = One<car_script>();
        Assert.Contains(car.name, new[] { "car1", "car2" });
        // A car starts at the x of one of the two lane points.
        Assert.Contains(car.transform.position.x, new[] { One<street_tile>().s1.position.x, One<street_tile>().s2.position.x });
        var siren = One<siren>();
        bool first = siren.light1.activeSelf;
        Engine.Run(0.55f);
        // After 0.55 s, or 33 frames, the two siren lights have swapped.
        Assert.Equal((!first, first), (siren.light1.activeSelf, siren.light2.activeSelf));
        // Moved to x 50, the car touches nothing. After 20 s of speeding up, it must cover 29.9 to
        // 34.1 units in the next second.
        car.transform.position = new Vector3(50, 0, 0);
        Engine.Run(20);
        float z = car.transform.position.z;
        Engine.Run(1);
        Assert.InRange(car.transform.position.z - z, 29.9f, 34.1f);
        Shoot(car);
        // One shot leaves 85 health and removes the bullet. A spark copy appears, found under its
        // unchanged name, and AudioManager2 plays.
        Assert.Equal(85, car.health);
        Assert.True(GameObject.Find("spark") && Playing("AudioManager2"));
        Assert.Null(Object.FindObjectsOfType<bullet_script>().FirstOrDefault());
        // At 10 health the next shot destroys the car and shows an explosion, with AudioManager
        // playing.
        car.health = 10;
        Shoot(car);
        Assert.False(car);
        Assert.True(GameObject.Find("explosion") && Playing("AudioManager"));
    }

    [Fact]
    public void Obstacle_spawners_place_a_box_one_time_in_four_and_bullets_break_it()
    {
        Game();
        One<guns>().enabled = false;
        var spawner = One<obstacles_spawner>().gameObject;
        int before = Object.FindObjectsOfType<Boxes_script>().Length;
        // 400 spawners are placed 10 units apart at y 50, far above the street at y 0, so what
        // they place overlaps nothing there.
        for (int i = 0; i < 400; i++)
            Object.Instantiate(spawner, new Vector3(i * 10, 50, 0), Quaternion.identity);
        Engine.Run(0.05f);
        var boxes = Object.FindObjectsOfType<Boxes_script>();
        // One in four of 400 is 100 boxes; the range 60 to 140 allows for chance.
        Assert.InRange(boxes.Length - before, 60, 140);
        var box = boxes.Last();
        Shoot(box);
        // A box starts at 20 health, so one shot takes 15 and leaves 5; a second shot destroys it.
        Assert.Equal(5, box.health);
        Assert.True(GameObject.Find("spark") && Playing("AudioManager2"));
        Shoot(box);
        Assert.False(box);
        Assert.True(GameObject.Find("explosion") && Playing("AudioManager"));
    }

    [Fact]
    public void Passing_a_spawner_places_the_next_tile_and_removes_the_one_before()
    {
        var buggy = Game();
        var first = One<street_tile>();
        // The first tile is at z 0, so its spawner is at z 72. An overlap needs a z gap under (4 +
        // 1) / 2 = 2.5, and 3 frames at 28 units/s move the Buggy only about 1.4.
        buggy.transform.position = new Vector3(0, 0, 72);
        Engine.Run(0.05f);
        // 144 + 72 is the spawner of the tile placed at 144. Passing it must place a tile at 288
        // and remove the one at 0.
        buggy.transform.position = new Vector3(0, 0, 144 + 72);
        Engine.Run(0.05f);
        Assert.False(first);
        Assert.Equal(new[] { 144f, 288f }, Object.FindObjectsOfType<street_tile>().Select(t => t.transform.position.z));
    }

    [Fact]
    public void Day_and_night_helpers_fade_over_fade_time_and_go_off_at_zero()
    {
        // The stub sky starts at hour 12, which counts as day.
        var sky = Sky();
        Component[] day = { Scenes.With<AudioSource, AudioAtDay>("birds"), Scenes.With<Light, LightAtDay>("sun"), Scenes.With<ParticleSystem, ParticleAtDay>("dust") };
        Component[] night = { Scenes.With<AudioSource, AudioAtNight>("crickets"), Scenes.With<Light, LightAtNight>("lamp"), Scenes.With<ParticleSystem, ParticleAtNight>("fireflies") };
        // Emission rates are set to 1 so that particle levels compare on the same 0 to 1 scale as
        // volume and intensity.
        foreach (var particles in Object.FindObjectsOfType<ParticleSystem>())
            particles.emissionRate = 1;
        Engine.Run(0.5f);
        // Half of a 1 s fade after 0.5 s, within 0.02; at 1.5 s the day helpers are full and on,
        // and the night ones are still off.
        Assert.All(day, h => Assert.Equal(0.5f, Level(h), 0.02f));
        Engine.Run(1);
        Assert.All(day, h => Assert.Equal((1f, true), (Level(h), On(h))));
        Assert.All(night, h => Assert.Equal((0f, false), (Level(h), On(h))));
        // Hour 22 is night, and 1.05 s covers a whole fade out and in.
        sky.Cycle.Hour = 22;
        Engine.Run(1.05f);
        Assert.All(day, h => Assert.Equal((0f, false), (Level(h), On(h))));
        Assert.All(night, h => Assert.Equal((1f, true), (Level(h), On(h))));
    }

    [Fact]
    public void Time_helpers_follow_their_curve_at_the_sky_hour()
    {
        var sky = Sky();
        Component[] helpers = { Scenes.With<AudioSource, AudioAtTime>("traffic"), Scenes.With<Light, LightAtTime>("window"), Scenes.With<ParticleSystem, ParticleAtTime>("smoke") };
        // Hour 6 must give 0.5 on each helper's curve; hour 0 must give nothing, with the part
        // switched off.
        sky.Cycle.Hour = 6;
        Engine.Run(0.05f);
        Assert.All(helpers, h => Assert.Equal(0.5f, Level(h), 0.001f));
        sky.Cycle.Hour = 0;
        Engine.Run(0.05f);
        Assert.All(helpers, h => Assert.Equal((0f, false), (Level(h), On(h))));
    }

    [Fact]
    public void Weather_helpers_fade_with_the_weather_and_the_renderer_shows_only_in_it()
    {
        var sky = Sky();
        var audio = Scenes.With<AudioSource, AudioAtWeather>("thunder");
        var light = Scenes.With<Light, LightAtWeather>("lightning");
        var rain = Scenes.With<ParticleSystem, ParticleAtWeather>("rain");
        var clouds = Scenes.With<Renderer, RenderAtWeather>("clouds");
        (audio.type, light.type, rain.type, clouds.type) = (TOD_WeatherType.Storm, TOD_WeatherType.Storm, TOD_WeatherType.Storm, TOD_WeatherType.Storm);
        rain.GetComponent<ParticleSystem>().emissionRate = 1;
        Component[] helpers = { audio, light, rain };
        // Before the sky turns stormy, all three helpers stay at 0 and the clouds' renderer stays
        // off.
        Engine.Run(0.05f);
        Assert.All(helpers, h => Assert.Equal(0f, Level(h)));
        Assert.False(clouds.GetComponent<Renderer>().enabled);
        sky.Components.Weather.Weather = TOD_WeatherType.Storm;
        Engine.Run(0.5f);
        Assert.All(helpers, h => Assert.Equal(0.5f, Level(h), 0.02f));
        Assert.True(clouds.GetComponent<Renderer>().enabled);
        sky.Components.Weather.Weather = TOD_WeatherType.Clear;
        // A full second of clear weather fades the helpers out and hides the clouds again.
        Engine.Run(1);
        Assert.All(helpers, h => Assert.Equal((0f, false), (Level(h), On(h))));
        Assert.False(clouds.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void The_sky_file_sets_hour_and_weather_of_the_given_sky_or_of_the_scene_sky()
    {
        Game();
        // The scene sky has read 14 and Clear from src/Sky.xml.
        Assert.Equal((14f, TOD_WeatherType.Clear), (TOD_Sky.Instance.Cycle.Hour, TOD_Sky.Instance.Components.Weather.Weather));
        var given = Sky();
        var loader = Sky().gameObject.AddComponent<LoadSkyFromFile>();
        // A loader whose sky field is set writes to that sky. It does not write to the sky it sits
        // beside or to TOD_Sky.Instance, which keeps the default hour of 12.
        loader.sky = given;
        loader.textAsset = new TextAsset("<Sky><Hour>3.5</Hour><Weather>Storm</Weather></Sky>");
        Engine.Run(0.05f);
        Assert.Equal((3.5f, TOD_WeatherType.Storm), (given.Cycle.Hour, given.Components.Weather.Weather));
        Assert.Equal(12f, TOD_Sky.Instance.Cycle.Hour);
    }
}
