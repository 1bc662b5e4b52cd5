/*
 * Checks two kinds of limits in a new game past its opening dialogue. An actor pushed toward a
 * scene's corner stops at a fixed position, and the camera settles at a fixed point, on the
 * starting map and on stancia. Stats set out of range come back within 0 to 100 after one short
 * wait, and an empty stamina ends a sprint.
 */
using UnityEngine;
using Xunit;

public class BoundsAndClampsTests
{
    [Fact]
    public void TheActorAndTheCameraStayInsideTheScenesBounds()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Transform actor = Play.Find("actor").transform;
            Transform cam = Play.Find("Main Camera").transform;
            // The actor starts far up and left and is steered further that way for three seconds,
            // so only the clamp decides where it ends: local (-375, 700), with the camera near
            // (-1.2, 5.4).
            actor.position = new Vector2(-9, 9);
            play.Do("stick -1 1", "wait 3");
            Assert.Equal(new Vector3(-375, 700, 0), actor.localPosition);
            Assert.True(Vector2.Distance(cam.position, new Vector2(-1.2f, 5.4f)) < 0.01f);

            // Stancia, which CamBorder leaves out, keeps the inspector's box.
            play.Load("stancia");
            actor = Play.Find("actor").transform;
            actor.position = new Vector2(9, -9);
            play.Do("stick 1 -1", "wait 3");
            Assert.Equal(new Vector3(500, -250, 0), actor.localPosition);
            Assert.True(Vector2.Distance(Play.Find("Main Camera").transform.position, new Vector2(2.3f, -0.7f)) < 0.01f);
            play.NoErrors();
        }
    }

    [Fact]
    public void StatsAreClampedAndAnEmptyStaminaEndsTheSprint()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ActorManager am = Play.AM;
            am.hp = 150;
            am.rad = -5;
            am.hungry = -1;
            am.stamina = 150;
            play.Do("wait 0.02");
            Assert.Equal(100f, am.hp);
            Assert.Equal(0f, am.rad);
            Assert.Equal(0f, am.hungry);
            Assert.Equal(100f, am.stamina);

            // Hunger at 150 is back at 100 by the time the sprint button has been pressed, so the
            // clamp also holds while sprinting.
            am.hungry = 150;
            play.Do("stick 0 1", "press jSprint");
            Assert.Equal(100f, am.hungry);
            Assert.True(am.sprint);
            // With stamina at 0, a single short frame is enough for the sprint flag to drop.
            am.stamina = 0;
            play.Do("wait 0.02");
            Assert.Equal(0f, am.stamina);
            Assert.False(am.sprint);
            play.NoErrors();
        }
    }
}
