/*
 * Checks the title scene: loading saved settings and best scores, saving settings and entering the
 * first hole from Start, the options panel and Escape handling, the volume cycle, the high-score
 * board animations, the leaderboard, the demo club and ball, and the drifting clouds with the
 * background camera. Tests that need stored values write PlayerPrefs after a clean start and then
 * restart with clean: false so that the title reads them. Clouds() finds the cloud objects by
 * their BGCloudController component.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The title scene.</summary>
public class TitleTests
{
    [Fact]
    public void TitleOpensWithTheSavedSettingsAndBestScores()
    {
        Game.Start();
        // A clean start has no best total, so the score image is absent.
        Assert.Null(Game.Get("Canvas/Image_Score"));
        PlayerPrefs.SetInt("volume", 1);
        PlayerPrefs.SetFloat("drag_sense", 4);
        PlayerPrefs.SetInt("best_score_0_4", 3);
        PlayerPrefs.SetInt("best_star_0_4", 1);
        Game.Start(clean: false);
        Assert.True(Game.Get<Button>("Canvas/Button_Leaderboard").interactable);
        Assert.Equal("volume_1", Game.Get<Image>("Canvas/Button_Volume").sprite.name);
        // Saved volume level 1 gives a listener volume of 0.33.
        Assert.Equal(0.33f, AudioListener.volume);
        Assert.Equal(4f, Game.Get("Canvas").transform.FindChild("OptionGroup/Slider").GetComponent<Slider>().value);
        Assert.Equal("3", Game.Text("Canvas/Image_Score/Text_ScoreValue"));
        // The stored key for hole index 4 is shown on Hole_5, so the board labels count from 1.
        Assert.Equal("3", Game.Text("Canvas/ScoreBoard/Score/Hole_5/Text"));
        Assert.Equal(1f, Game.Get<Image>("Canvas/ScoreBoard/Score/Hole_5").color.a);
        Assert.NotNull(Game.Get("Canvas/ScoreBoard/Score/Hole_5/Star"));
        // A hole with no best shows empty text, half alpha and no star.
        Assert.Equal("", Game.Text("Canvas/ScoreBoard/Score/Hole_1/Text"));
        Assert.Equal(0.5f, Game.Get<Image>("Canvas/ScoreBoard/Score/Hole_1").color.a);
        Assert.Null(Game.Get("Canvas/ScoreBoard/Score/Hole_1/Star"));
    }

    [Fact]
    public void StartSavesTheSettingsAndOpensHoleOneAfterTheClick()
    {
        Game.Start();
        // Nothing is saved before Start is pressed; the click then writes the volume level, which
        // is 2 when none was set.
        Assert.Equal(-1, PlayerPrefs.GetInt("volume", -1));
        Game.Do("click Canvas/Button_Start");
        Assert.Equal("button_click", Game.Played(0));
        Assert.Equal(2, PlayerPrefs.GetInt("volume", -1));
        // Enters a hole, hits once and exits back to the title, so the next start follows a played
        // stroke.
        Game.Do("wait 0.3", "click Canvas/Button_Start", "collide Ball Bar", "click Canvas/Option/Button_Exit", "wait 0.3");
        Game.Do("click Canvas/Button_Start");
        // The scene changes only after the 0.3 s wait, and the new round's score text starts at 0.
        Assert.Equal("title", Game.Scene);
        Game.Do("wait 0.3");
        Assert.Equal("Main", Game.Scene);
        Assert.Equal("0", Game.Text("Canvas/Text_Score"));
    }

    [Fact]
    public void OptionsStoreTheDragSenseAndEscapeClosesThemOrQuits()
    {
        Game.Start();
        Game.Do("click Canvas/Button_Option");
        Assert.NotNull(Game.Get("Canvas/OptionTint"));
        Game.Do("slide Canvas/OptionGroup/Slider 4", "click Canvas/OptionGroup/Button_Back");
        Assert.Equal(4f, UserData.Instance.Drag_Sense);
        // Back stores the slider value as the drag sense and removes both the panel and its tint.
        Assert.Null(Game.Get("Canvas/OptionGroup"));
        Assert.Null(Game.Get("Canvas/OptionTint"));
        Game.Do("click Canvas/Button_Option", "key Escape");
        Assert.Null(Game.Get("Canvas/OptionGroup"));
        // With options open, the first Escape only closes them, and a second Escape on the bare
        // title quits.
        Assert.False(Host.quit);
        Game.Do("key Escape");
        Assert.True(Host.quit);
        Assert.Equal(4f, PlayerPrefs.GetFloat("drag_sense", 0));
    }

    [Fact]
    public void VolumeButtonCyclesTheLevelIconAndListenerVolume()
    {
        Game.Start();
        // The default level is 2, so the clicks step it through 0, 1 and 2, with listener volumes
        // of 0, 0.33 and 1.
        foreach ((int level, float volume) in new[] { (0, 0f), (1, 0.33f), (2, 1f) })
        {
            Game.Do("click Canvas/Button_Volume");
            Assert.Equal("volume_" + level, Game.Get<Image>("Canvas/Button_Volume").sprite.name);
            Assert.Equal(volume, AudioListener.volume);
            Assert.Equal(level, UserData.Instance.Volume);
        }
    }

    [Fact]
    public void HighScoreBoardOpensAndCloses()
    {
        Game.Start();
        Game.Do("click Canvas/Button_Highscore");
        // Each click toggles the board: the first fires open and left, the second fires close and
        // right.
        Assert.Equal("open", Game.Get<Animator>("Canvas/ScoreBoard").trigger);
        Assert.Equal("left", Game.Get<Animator>("Title").trigger);
        Game.Do("click Canvas/Button_Highscore");
        Assert.Equal("close", Game.Get<Animator>("Canvas/ScoreBoard").trigger);
        Assert.Equal("right", Game.Get<Animator>("Title").trigger);
    }

    [Fact]
    public void LeaderboardShowsTheReportedScores()
    {
        Game.Start();
        SocialManager.Instance.reportScore(4321, success => { });
        // A score reported through SocialManager appears in the leaderboard output.
        Assert.Contains("4321", Game.Output("click Canvas/Button_Leaderboard"));
    }

    [Fact]
    public void DemoClubTurnsAndHitsAndTheDemoBallReturnsToItsStart()
    {
        Game.Start();
        Game.Do("swipe -50");
        // One swipe of -50 at the default drag sense turns the demo club 20 degrees.
        Assert.Equal(20f, Game.Get("DemoBar").transform.eulerAngles.z, 3);
        Game.Do("collide DemoBall DemoBar");
        Rigidbody2D ball = Game.Get<Rigidbody2D>("DemoBall");
        // The hit sends the ball along the club's rotated up direction at 160 times 0.02, so 3.2
        // in size: -3.2·sin 20° in x and 3.2·cos 20° in y.
        Assert.Equal(-160 * Mathf.Sin(20 * Mathf.Deg2Rad) * 0.02f, ball.velocity.x, 3);
        Assert.Equal(160 * Mathf.Cos(20 * Mathf.Deg2Rad) * 0.02f, ball.velocity.y, 3);

        Game.Do("move DemoBall 4 1", "wait 0.1");
        // Moved to (4, 1), the ball starts fading, and 0.5 s later it is back at (0, 3, 0) at full
        // alpha.
        Assert.NotEqual(1f, Game.Get<SpriteRenderer>("DemoBall").color.a);
        Game.Do("wait 0.5");
        Assert.Equal(new Vector3(0, 3, 0), Game.Position("DemoBall"));
        Assert.Equal(1f, Game.Get<SpriteRenderer>("DemoBall").color.a);

        Game.Do("move DemoBall 0 -8");
        // Dropped to y -8, the ball returns to its start at once, without waiting for a fade.
        Assert.Equal(new Vector3(0, 3, 0), Game.Position("DemoBall"));

        ball.angularVelocity = 99;
        Game.Do("collide DemoBall DemoGround");
        // Ground contact stops a spin of 99 but leaves 101, so the limit lies between them.
        Assert.Equal(0f, ball.angularVelocity);
        ball.angularVelocity = 101;
        Game.Do("collide DemoBall DemoGround");
        Assert.Equal(101f, ball.angularVelocity);

        Game.Do("swipe 50", "swipe 50", "swipe 50", "swipe 50", "swipe 50");
        // Five swipes of +50 from 20 stop at -70, read as 290.
        Assert.Equal(290f, Game.Get("DemoBar").transform.eulerAngles.z, 3);
    }

    [Fact]
    public void CloudsComeDriftFadeAndGoAndTheBackgroundCameraFollows()
    {
        Game.Start();
        Assert.Equal(7, Clouds().Count);
        GameObject first = Clouds()[0];
        float x = first.transform.position.x;
        Game.Do("wait 5.1");
        // After 5.1 s an eighth cloud has appeared at an x between 11 and 12, and the first cloud
        // has moved left.
        Assert.Equal(8, Clouds().Count);
        Assert.InRange(Clouds()[7].transform.position.x, 11, 12);
        Assert.True(first.transform.position.x < x);
        Game.Do("wait 26");
        // By about 31 s the first cloud is partly faded, and by about 46 s it is destroyed, which
        // Unity's object-to-bool conversion reports as false.
        Assert.InRange(first.GetComponent<SpriteRenderer>().color.a, 0.01f, 0.99f);
        Game.Do("wait 15");
        Assert.False(first);
        Assert.DoesNotContain(first, Clouds());

        Game.Get("Main Camera").transform.position = new Vector3(10, 5, -8);
        Game.Do("wait 0.02");
        // With the main camera at (10, 5), the background camera moves to (2, 2).
        Assert.Equal(2f, Game.Position("BGCamera").x, 3);
        Assert.Equal(2f, Game.Position("BGCamera").y, 3);
    }

    static System.Collections.Generic.List<GameObject> Clouds()
    {
        // Collects every object the host holds that has a BGCloudController.
        return Host.Objects().FindAll(go => go.GetComponent<BGCloudController>() != null);
    }
}
