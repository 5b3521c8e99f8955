/*
 * Checks single game rules in isolation: club angle limits and the gauge, drag-sense scaling of
 * swipes, how UserData picks a best round, hole completion, ground contact, hazard effects and
 * screenshot numbering. Each test starts from a clean game, and most open the first hole with the
 * ball on the tee. They then drive collisions, triggers and swipes through Game.Do and read the
 * results from transforms, the ball's Rigidbody2D, UserData, PlayerPrefs and the sounds played.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void ClubIsHeldWithin70DegreesBothWaysAndTheGaugeShowsTwiceTheAngle()
    {
        Game.Start();
        Game.Hole(tee: true);
        Transform bar = Game.Get("Bar").transform, gauge = Game.Get("Canvas/AngleInstrument/Image_Gauge").transform;
        Game.Do("swipe -50", "swipe -50", "swipe -50", "swipe -50");
        // Four swipes of -50 would go past 70 degrees, so the club stops at 70 and the gauge shows
        // 140.
        Assert.Equal(70f, bar.eulerAngles.z, 3);
        Assert.Equal(140f, gauge.eulerAngles.z, 3);
        for (int i = 0; i < 8; i++) Game.Do("swipe 50");
        // Eight swipes of +50 from 70 end at the other limit, -70, which eulerAngles reports as
        // 290; the gauge then sits at -140, read as 220.
        Assert.Equal(290f, bar.eulerAngles.z, 3);
        Assert.Equal(360f - 140f, gauge.eulerAngles.z, 3);
    }

    [Fact]
    public void DragSenseScalesTheSwipe()
    {
        Game.Start();
        Game.Do("click Canvas/Button_Option", "slide Canvas/OptionGroup/Slider 5", "click Canvas/OptionGroup/Button_Back");
        Game.Hole(tee: true);
        Game.Do("swipe -50");
        // With the slider at 5, one swipe of -50 turns the club only 10 degrees.
        Assert.Equal(10f, Game.Get("Bar").transform.eulerAngles.z, 3);
    }

    [Fact]
    public void BestRoundIsTheLowerTotalOrTheTieWithMoreStarsAndEyeLevelRises()
    {
        Game.Start();
        UserData data = UserData.Instance;
        data.initScore();
        data.setScore(0, 0, 5, true);
        data.updateScore();
        // The first round is a new best, so the update flag is set and eye level reads 1.
        Assert.True(data.Is_score_update);
        Assert.Equal(5, data.getBestScoreTotal());
        Assert.Equal(1, data.Eye_level);

        data.setScore(0, 0, 6, false);
        data.updateScore();
        // A higher total of 6 is not a new best and leaves 5 in place.
        Assert.False(data.Is_score_update);
        Assert.Equal(5, data.getBestScoreTotal());

        data.setScore(0, 0, 5, false);
        data.updateScore();
        // Matching the best total of 5 still counts as an update here, and the hole's best star
        // stays 1.
        Assert.True(data.Is_score_update);
        Assert.Equal(1, data.getBestStar(0, 0));

        data.initScore();
        data.setScore(0, 0, 5, true);
        data.updateScore();
        // After initScore the same 5 with a star does not beat the stored best, so there is no
        // update and eye level stays 1; the best score and star persist under the best_score_0_0
        // and best_star_0_0 keys.
        Assert.False(data.Is_score_update);
        Assert.Equal(1, data.Eye_level);
        Assert.Equal(5, PlayerPrefs.GetInt("best_score_0_0", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("best_star_0_0", 0));
    }

    [Fact]
    public void AerialFinishGetsAStarAndAHoleClearsOnce()
    {
        Game.Start();
        Game.Hole(tee: true);
        Game.Do("collide Ball Bar", "enter Ball Hole");
        Assert.Equal("AERIAL FINISH !!", Game.Text("Canvas/Text_Message"));
        Assert.True(Game.Get<ParticleSystem>("Hole/FireFlower").isPlaying);
        // The hole-in sound is checked at Played(2), not at the most recent entry.
        Assert.Equal("in_direct", Game.Played(2));
        Assert.Equal(1, UserData.Instance.getStar(0, 0));

        // Leaving and re-entering the hole after another club hit must not count again: the hit
        // count stays 1 and no score is set for hole index 1.
        Game.Do("exit Ball Hole", "collide Ball Bar", "enter Ball Hole");
        Assert.Equal(1, GameController.instance.getHit());
        Assert.Equal(0, UserData.Instance.getScore(0, 1));
    }

    [Theory]
    [InlineData("Fairway", 250)]
    [InlineData("Green", 100)]
    [InlineData("Brick", 200)]
    public void GroundStopsSpinUnderItsLimitAndSoundsOnlyAbove1Point5(string ground, float limit)
    {
        Game.Start();
        Game.Hole(tee: true);
        // Spin one under the limit, and negative, is stopped by an impact of 1.5, and no hit sound
        // plays, so the last sound is still the button click.
        Game.Ball.angularVelocity = -(limit - 1);
        Game.Do("collide Ball " + ground + " 1.5");
        Assert.Equal(0f, Game.Ball.angularVelocity);
        Assert.Equal("fx_button_click", Game.Played(0));
        // Spin one over the limit survives, and an impact of 1.6 plays that ground's own hit
        // sound, for example hit_Green.
        Game.Ball.angularVelocity = limit + 1;
        Game.Do("collide Ball " + ground + " 1.6");
        Assert.Equal(limit + 1, Game.Ball.angularVelocity);
        Assert.Equal("hit_" + ground, Game.Played(0));
    }

    [Fact]
    public void HazardsActOnTheBall()
    {
        Game.Start();
        Game.Hole(tee: true);
        Rigidbody2D ball = Game.Ball;
        Game.Do("collide Ball FlagPole");
        // Touching the flag pole counts as ground contact.
        Assert.True(GameController.instance.Ground_touch);

        ball.angularVelocity = 8;
        ball.velocity = new Vector2(3, 0);
        // An impact of 4 with sand cuts spin from 8 to 2 and stops the ball, while the sand
        // particles start only at the higher impact of 6.
        Game.Do("collide Ball Sand 4");
        Assert.Equal(2f, ball.angularVelocity);
        // Vectors are compared as formatted strings, so they match at the printed precision rather
        // than exactly.
        Assert.Equal(new Vector2().ToString(), ball.velocity.ToString());
        Assert.False(Game.Get<ParticleSystem>("Sand/Particle").isPlaying);
        Game.Do("collide Ball Sand 6");
        Assert.True(Game.Get<ParticleSystem>("Sand/Particle").isPlaying);

        ball.angularVelocity = 100;
        Game.Do("enter Ball Rough");
        // Entering rough cuts spin from 100 to 81, and leaving it does not restore the spin.
        Assert.Equal(81f, ball.angularVelocity, 3);
        Game.Do("exit Ball Rough", "wait 0.1");
        Assert.Equal(81f, ball.angularVelocity, 3);

        ball.drag = 1;
        Game.Do("enter Ball Flag");
        // Inside the flag trigger drag becomes 4 and angular drag 10; leaving restores the drag
        // set before entry, 1, and sets angular drag to 0.
        Assert.Equal(4f, ball.drag);
        Assert.Equal(10f, ball.angularDrag);
        Game.Do("exit Ball Flag");
        Assert.Equal(1f, ball.drag);
        Assert.Equal(0f, ball.angularDrag);

        ball.velocity = new Vector2();
        ball.angularVelocity = 0;
        float saw = Game.Get("SawBlock").transform.eulerAngles.z, syarin = Game.Get("Syarin").transform.eulerAngles.z;
        Game.Do("collide Ball SawBlock");
        // The saw block throws a still ball up and to the left with spin -250 and turns both
        // itself and Syarin by 20 degrees, compared modulo 360 because eulerAngles wraps.
        Assert.Equal(new Vector2(-2, 2).ToString(), ball.velocity.ToString());
        Assert.Equal(-250f, ball.angularVelocity);
        Assert.Equal((saw + 20) % 360, Game.Get("SawBlock").transform.eulerAngles.z, 2);
        Assert.Equal((syarin + 20) % 360, Game.Get("Syarin").transform.eulerAngles.z, 2);

        ball.velocity = new Vector2();
        ball.angularVelocity = 0;
        Game.Do("collide Ball SyarinBlock");
        // SyarinBlock gives a still ball an x speed of 0.2 and spin -10, and BlockCurse below sets
        // spin -13.
        Assert.Equal(0.2f, ball.velocity.x, 4);
        Assert.Equal(-10f, ball.angularVelocity);

        ball.angularVelocity = 0;
        Game.Do("collide Ball BlockCurse");
        Assert.Equal(-13f, ball.angularVelocity);
    }

    [Fact]
    public void ScreenshotNamesWrapAfterNine()
    {
        Game.Start();
        Game.Hole();
        PlayerPrefs.SetInt("Screenshot_num", 9);
        Game.Do("click Canvas/Button_Share");
        // With the counter at 9, sharing writes ss1.png and stores 1, so the names wrap to ss1
        // instead of reaching ss10.
        Assert.Equal(1, PlayerPrefs.GetInt("Screenshot_num", 0));
        Assert.True(File.Exists(Application.persistentDataPath + "/ss1.png"));
        Assert.False(File.Exists(Application.persistentDataPath + "/ss10.png"));
    }
}
