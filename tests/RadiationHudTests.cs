/*
 * Moves the actor into and out of the radiation zone and checks the zone gauge, the actor's
 * radiation and its bar. It also checks that resistance keeps radiation off, and that the HUD
 * shows danger marks, stat bars and ammo text. Bars are read as UI Image fill amounts and labels
 * as UI Text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RadiationHudTests
{
    /// <summary>
    /// Play.Get fails the test when no active object has this name, so a hidden bar fails here
    /// instead of returning a value.
    /// </summary>
    static float Fill(string bar)
    {
        return Play.Get<Image>(bar).fillAmount;
    }

    [Fact]
    public void TheZoneFillsItsGaugeRaisesRadiationAndTicksTillLeft()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Transform actor = Play.Find("actor").transform;
            actor.position = Play.Find("radZone").transform.position;
            play.Do("wait 1");
            UI ui = Play.Get<UI>("main_ui(Clone)");
            // After one second in the zone, radCount and the gauge both read 0.2 and rad is about
            // 2.5. The rad bar is rad over 100, so 2.5 fills it to 0.025.
            Assert.Equal(0.2f, ui.radCount);
            Assert.Equal(0.2f, Fill("radZoneBar"), 2);
            Assert.Equal(2.5f, Play.AM.rad, 0);
            Assert.Equal(Play.AM.rad / 100, Fill("radBar"), 3);
            Assert.True(play.Printed("sound: sPlayerInv plays listSoundInv[0]"));

            // The trader's point lies outside the zone. The first second lets the gauge drain to
            // about zero, and over the next second rad must not change.
            actor.position = Play.Find("p.sidor").transform.position;
            play.Do("wait 1");
            float rad = Play.AM.rad;
            play.Do("wait 1");
            Assert.Equal(0f, ui.radCount);
            Assert.True(Fill("radZoneBar") <= 0.011f);
            Assert.Equal(rad, Play.AM.rad);
            play.NoErrors();
        }
    }

    [Fact]
    public void AnOutfitResistingTheZoneKeepsRadiationOff()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // A resistance of 0.3 still lets the gauge fill to 0.2, but rad stays exactly 0.
            Play.AM.radResist = 0.3f;
            Play.ActorTo("radZone");
            play.Do("wait 1");
            Assert.Equal(0.2f, Fill("radZoneBar"), 2);
            Assert.Equal(0f, Play.AM.rad);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheHudShowsTheStatsDangerMarksAndAmmo()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("wait 0.1");
            Assert.Null(Play.Find("hpDanger"));
            Assert.Equal("8/40", Play.Text("ammo"));

            // Low values bring up all three danger marks. Bars are value over 100, so hp 20 fills
            // to 0.2 and hungry 5 to 0.05, and a magazine of 3 reads "3/40".
            Play.AM.hp = 20;
            Play.AM.rad = 35;
            Play.AM.hungry = 5;
            Play.IM.magazineCount = 3;
            play.Do("wait 0.1");
            Assert.NotNull(Play.Find("hpDanger"));
            Assert.NotNull(Play.Find("radDanger"));
            Assert.NotNull(Play.Find("hungryDanger"));
            Assert.Equal(0.05f, Fill("hungryBar"), 2);
            Assert.Equal(0.2f, Fill("hpBar"), 2);
            Assert.Equal("3/40", Play.Text("ammo"));
            play.NoErrors();
        }
    }
}
