/*
 * Drives actor movement with Play's scripted stick and button input and checks walking, sprinting,
 * hunger and weight limits, the facing arrow, the move sounds and the following camera. Each test
 * starts a new game and ends the opening dialog, then reads the actor's transform, ActorMove and
 * Play.AM after simulated waits.
 */
using UnityEngine;
using Xunit;

public class WalkingTests
{
    [Fact]
    public void TheStickWalksTheActorTurnsItsArrowAndTheCameraFollows()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Transform actor = Play.Find("actor").transform;
            Vector3 start = actor.position;
            play.Do("stick 1 0", "wait 1");
            // One second at the walk speed of 0.11 moves the actor 0.11 along x, and pushing right
            // turns the arrow to 270 degrees on z.
            Assert.Equal(start.x + 0.11f, actor.position.x, 2);
            Assert.Equal(start.y, actor.position.y, 3);
            Assert.Equal(270f, Play.Find("actorArrow").transform.eulerAngles.z, 1);
            Assert.True(play.Printed("sound: sPlayerMove plays listSoundActor[11]"));

            // The camera eases toward the actor, held at kordon's left edge.
            CameraScroller cam = Play.Get<CameraScroller>("Main Camera");
            Assert.True(cam.Follow);
            Assert.True(Vector2.Distance(cam.transform.position, new Vector2(-1.2f, actor.position.y)) < 0.1f);

            play.Do("stick 0 0", "wait 0.1");
            // The position is taken after a short wait so any last step has finished before the
            // half second in which the actor must not move.
            Vector3 stopped = actor.position;
            play.Do("wait 0.5");
            Assert.Equal(stopped, actor.position);
            play.NoErrors();
        }
    }

    [Fact]
    public void SprintIsFasterAndCostsStaminaTillReleasedAndHungerSlowsTheWalk()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ActorMove move = Play.Get<ActorMove>("actor");
            play.Do("stick 0 1", "press jSprint", "wait 1");
            Assert.True(Play.AM.sprint);
            // Sprinting raises the speed from the walk value of 0.11 to 0.16 and draws stamina
            // below 99.
            Assert.Equal(0.16f, move.speed);
            Assert.True(Play.AM.stamina < 99);
            Assert.True(play.Printed("sound: sPlayerSprint plays listSoundActor[12]"));

            play.Do("release jSprint", "wait 0.1");
            Assert.False(Play.AM.sprint);
            Assert.Equal(0.11f, move.speed);

            // Letting go of the stick ends the sprint too.
            play.Do("press jSprint", "stick 0 0", "wait 0.1");
            Assert.False(Play.AM.sprint);

            // A hungry actor cannot sprint and walks slowly.
            Play.AM.hungry = 10;
            play.Do("stick 0 1", "press jSprint", "wait 0.1");
            Assert.False(Play.AM.sprint);
            // At 10 hunger the speed is 0.04, below both the walk and sprint values.
            Assert.Equal(0.04f, move.speed);
            play.NoErrors();
        }
    }

    [Fact]
    public void AnOverloadedActorStaysAndIsToldOnce()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Play.AM.invWeight = 1;
            Vector3 start = Play.Find("actor").transform.position;
            play.Do("stick 1 0", "wait 0.5");
            Assert.Equal(start, Play.Find("actor").transform.position);
            Assert.Equal("Вы перегружены.", Play.Text("txt_log"));
            // Half a second of pushing while overloaded must leave exactly one log window open.
            Assert.Single(EngineHost.SceneObjects(), g => g.name == "log_window(Clone)");
            play.NoErrors();
        }
    }
}
