/*
 * Starts a new game through Play's scripted commands, sets the actor's vitals directly on Play.AM,
 * then waits simulated time to check how they change each tick and how the game-over flow ends.
 */
using UnityEngine;
using Xunit;

public class VitalsTests
{
    [Fact]
    public void RadiationKillsAndClosingTheLastLogReturnsToTheMenu()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Do("click btn_BtnInv", "click btn_BtnPDA");
            // With one health point and radiation at 100, the 0.3 second wait is enough to kill
            // the actor, and the inventory and PDA opened just above must be closed by then.
            Play.AM.hp = 1;
            Play.AM.rad = 100;
            play.Do("wait 0.3");
            Assert.Null(Play.Find("inv(Clone)"));
            Assert.Null(Play.Find("pda(Clone)"));
            Assert.True(play.Printed("ad: interstitial"));
            Assert.Equal("Игра окончена.", Play.Text("txt_log"));

            // Only closing the game-over log loads the menu scene.
            play.Do("click btn_CloseWindow", "wait 0.1");
            Assert.Equal("menu", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }

    [Fact]
    public void HungerFallsStaminaRecoversRadiationDrainsAndBuffsApplyEachTick()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ActorManager am = Play.AM;
            am.hp = 80;
            am.rad = 40;
            am.hungry = 50;
            am.stamina = 50;
            play.Do("wait 1");
            // Over one second, hunger falls by 0.05, stamina rises by 2, and 40 radiation takes 2
            // health.
            Assert.Equal(49.95f, am.hungry, 2);
            Assert.Equal(52f, am.stamina, 2);
            Assert.Equal(78f, am.hp, 2);

            // Below 35 radiation spares health; the artefact's buffs tick instead.
            am.rad = 20;
            play.Do("call ACTOR_MANAGER ActorManager.UseArt -0.03 0.04 0.01 0", "wait 1");
            Assert.Equal(19.5f, am.rad, 1);
            Assert.Equal(78.5f, am.hp, 1);
            Assert.Equal(55f, am.stamina, 1);
            play.NoErrors();
        }
    }
}
