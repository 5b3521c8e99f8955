/*
 * Plays a full thirty-hole round through the Game driver and checks what follows it: the ending
 * scene, the best-round records in UserData, the title-colour cycle, the return to the title, and
 * the settings and records that a restart with clean: false reads back. Each test starts the game
 * first, and Round() opens the first hole itself with the ball on the tee.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A whole round, the ending and the records kept across runs.</summary>
public class RoundTests
{
    /// <summary>From the title, every hole holed in one aerial stroke, up to the ending.</summary>
    static void Round()
    {
        Game.Hole(tee: true);
        for (int hole = 1; hole <= 30; hole++)
        {
            // The stage label must read Lv 1 through Lv 30 in turn, so a skipped or repeated hole
            // fails here.
            Assert.Equal("Lv " + hole, Game.Text("Canvas/Image_Stage/Text_Stage"));
            // Hitting the club and then entering the hole is the sequence RuleTests treats as an
            // aerial finish, so every hole is holed in one stroke and earns a star.
            Game.Do("collide Ball Bar", "enter Ball Hole", "click Canvas/Button_NextStage", "wait 0.3");
        }
    }

    [Fact]
    public void NextStageLeadsThroughThirtyHolesToTheEndingAndRecordsTheRound()
    {
        Game.Start();
        Round();
        Assert.Equal("ending", Game.Scene);
        // Thirty holes at one stroke each give a best total of 30, and hole index 29 is the last
        // hole of the round.
        Assert.Equal(30, UserData.Instance.getBestScoreTotal());
        Assert.Equal(1, UserData.Instance.getBestStar(0, 29));
        Assert.Equal(2, UserData.Instance.Eye_level);
        // A space is appended so that a 30 at the very end of the output still matches the
        // space-padded search text.
        Assert.Contains(" 30 ", Game.Output("click Canvas/Button_Close", "wait 0.3", "click Canvas/Button_Leaderboard") + " ");
    }

    [Fact]
    public void EndingCyclesTheTitleColoursAndCloseShowsTheInterstitial()
    {
        Game.Start();
        Round();
        Text title = Game.Get<Text>("Canvas/Text_Title");
        System.Collections.Generic.List<Color> seen = new System.Collections.Generic.List<Color> { title.color };
        for (int frame = 0; frame < 50; frame++)
        {
            Game.Do("wait 0.02");
            // Only colour changes are recorded, so seen holds the sequence of distinct colours
            // over the second of frames.
            if (!title.color.Equals(seen[seen.Count - 1])) seen.Add(title.color);
        }
        int first = seen.IndexOf(new Color(0.95f, 0.95f, 0.95f));
        Assert.Equal(new Color(1.00f, 0.75f, 0.75f), seen[first + 4]);
        // The colour five steps after the starting one equals it, so the cycle has five colours.
        Assert.Equal(seen[first], seen[first + 5]);
        Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown", Game.Output("click Canvas/Button_Close", "wait 0.3"));
        Assert.Equal("title", Game.Scene);
    }

    [Fact]
    public void RecordsAreReadBackByANewStart()
    {
        Game.Start();
        Game.Do("click Canvas/Button_Volume", "click Canvas/Button_Option", "slide Canvas/OptionGroup/Slider 5", "click Canvas/OptionGroup/Button_Back");
        Round();
        Game.Do("click Canvas/Button_Close", "wait 0.3", "key Escape");

        // clean: false keeps the stored preferences, so every check below reads back values from
        // the first run.
        Game.Start(clean: false);
        Assert.Equal("volume_0", Game.Get<Image>("Canvas/Button_Volume").sprite.name);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(5f, Game.Get("Canvas").transform.FindChild("OptionGroup/Slider").GetComponent<Slider>().value);
        Assert.Equal("30", Game.Text("Canvas/Image_Score/Text_ScoreValue"));
        Assert.Equal(30, PlayerPrefs.GetInt("hole_complete", 0));
        Game.Hole();
        // After a finished round, the ball's trail in the new run has an eyeR child.
        Assert.NotNull(Game.Get("Ball/trail/eyeR"));
    }
}
