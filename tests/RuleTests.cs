/*
 * Each test starts at the Splash scene through PlayTest's constructor and, except the sky test,
 * loads Game with the Buggy held still. It then acts through button clicks, direct calls or placed
 * objects, advances play with Engine.Run, and checks components, saved prefs and shown labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : PlayTest
{
    [Fact]
    public void A_mute_holds_through_pause_and_game_over_and_a_lower_score_keeps_the_best()
    {
        // A saved best of 100 lets the last assert show that game over kept it rather than this
        // run's lower score.
        PlayerPrefs.SetInt("Score", 100);
        Game();
        Scenes.Click("mute_btn");
        Scenes.Click("pause_btn");
        Scenes.Click("continue_btn");
        // A volume still at 0 after pause and continue shows that the mute held.
        Assert.Equal(0f, AudioListener.volume);
        var gm = One<Game_Manager>();
        gm.game_over();
        Assert.False(gm.AS.isPlaying);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void Upgrades_change_nothing_at_their_cap_or_when_coins_are_short()
    {
        // Fire rate 0.2 and damage 50 are set as the caps, so both clicks should change nothing
        // and show "MAX" even with 1000 coins.
        PlayerPrefs.SetInt("money", 1000);
        PlayerPrefs.SetFloat("FR", 0.2f);
        PlayerPrefs.SetFloat("DMG", 50);
        Game();
        Scenes.Click("upgrade_fr");
        Scenes.Click("upgrade_dmg");
        var g = One<guns>();
        var gm = One<Game_Manager>();
        Assert.Equal((0.2f, 50f, 1000), (g.fire_rate, g.dmg, gm.coins));
        Assert.Equal(("MAX", "MAX"), (Shown("fr_price"), Shown("dmg_price")));
        (g.dmg, gm.coins) = (15, 99);
        // With only 99 coins this upgrade is short, so damage stays 15 and coins stay 99.
        Scenes.Click("upgrade_dmg");
        Assert.Equal((15f, 99), (g.dmg, gm.coins));
    }

    [Fact]
    public void Passing_a_spawner_a_second_time_ends_the_game()
    {
        var buggy = Game();
        // The Buggy goes forward to z 72, back to 60, then forward to 72 again; only that second
        // pass deactivates it.
        buggy.transform.position = new Vector3(0, 0, 72);
        Engine.Run(0.05f);
        buggy.transform.position = new Vector3(0, 0, 60);
        Engine.Run(0.05f);
        Assert.True(buggy.activeSelf);
        buggy.transform.position = new Vector3(0, 0, 72);
        Engine.Run(0.05f);
        Assert.False(buggy.activeSelf);
    }

    [Fact]
    public void A_car_meeting_a_box_or_a_car_destroys_both_with_one_explosion_each()
    {
        Game();
        var car = One<car_script>();
        var box = Object.Instantiate(One<obstacles_spawner>().OB, car.transform.position, Quaternion.identity);
        Engine.Run(0.05f);
        Assert.False(car);
        Assert.False(box);
        var tile = One<street_tile>();
        var cars = new[] { tile.car1, tile.car2 }.Select(c => Object.Instantiate(c, tile.s1.position, Quaternion.identity)).ToArray();
        Engine.Run(0.05f);
        Assert.False(cars[0] || cars[1]);
        // Two collisions, each destroying two objects with one explosion apiece, give four
        // explosions.
        Assert.Equal(4, Object.FindObjectsOfType<Transform>().Count(t => t.name == "explosion"));
    }

    [Fact]
    public void Without_a_file_the_sky_keeps_its_parameters()
    {
        var sky = Sky();
        sky.Cycle.Hour = 20;
        // With no file to read, the loader leaves Hour at 20.
        Scenes.Obj("loader").AddComponent<LoadSkyFromFile>();
        Engine.Run(0.05f);
        Assert.Equal(20f, sky.Cycle.Hour);
    }
}
