/*
 * Stores money through ActorManager.Save and writes the quest stage and position to PlayerPrefs,
 * then loads kordon. It checks that the values are restored, that the stage chooses which of the
 * two Sidor objects exists, and that the actor's movement bounds and the camera bounds are set, in
 * their different units.
 */
using UnityEngine;
using Xunit;

public class MapStartTests
{
    [Fact]
    public void ArrivalLoadsSavesAndSetsUpTheMap()
    {
        using (Play play = new Play().NewGame())
        {
            // What an earlier visit saved: the actor's stats and the quest stage and position.
            Play.AM.money = 4321;
            Play.AM.Save();
            PlayerPrefs.SetInt("quest_main", 7);
            PlayerPrefs.SetFloat("X_pos", 1.5f);
            PlayerPrefs.SetFloat("Y_pos", 2f);

            play.Load("kordon");
            Assert.Equal(4321, Play.AM.money);
            Assert.Equal(7, Play.QM.mainQuest);
            Assert.NotNull(Play.Find("main_ui(Clone)"));
            // At quest stage 7, armySidor is present and elevatorSidor is absent.
            Assert.NotNull(Play.Find("armySidor"));
            Assert.Null(Play.Find("elevatorSidor"));
            Assert.Equal(new Vector3(1.5f, 2f, 0), Play.Find("actor").transform.position);

            ActorMove move = Play.Get<ActorMove>("actor");
            Assert.Equal(-375, move.minX);
            Assert.Equal(700, move.maxY);
            CameraScroller cam = Play.Get<CameraScroller>("Main Camera");
            Assert.Equal(-1.2f, cam.MinX);
            Assert.Equal(5.4f, cam.MaxY);
            play.NoErrors();
        }
    }
}
