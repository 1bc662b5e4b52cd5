/*
 * Checks the camera. A drag on the map moves its follow target by the pointer's offset and turns
 * following off; the target is held inside the map's box, even after a slow frame; and a
 * two-finger drag moves nothing. Also checks that settings sliders saved before a new game set the
 * joystick's and the noise layer's alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraTests
{
    [Fact]
    public void DraggingTheMapMovesTheCameraWithinItsBoxAndStopsFollowing()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            CameraScroller cam = Play.Get<CameraScroller>("Main Camera");
            play.Do("stick 1 0", "wait 0.1", "stick 0 0");
            // A short walk first moves the target away from the start. The expected target is that
            // position plus the pointer offset (0.5, 1).
            Vector3 target = cam.PositionFollow + new Vector3(0.5f, 1f, 0);
            play.Do("mouse 0.5 1", "drag map", "wait 2");
            Assert.False(cam.Follow);
            Assert.Equal(target, cam.PositionFollow);
            Assert.True(Vector2.Distance(cam.transform.position, target) < 0.01f);

            // Past kordon's box the target stops at its corner; a two-finger drag is no drag.
            play.Do("mouse 5 20", "drag map");
            // An offset of (5, 20) lands far past the box, so the target is clamped to its corner,
            // (1.2, 5.4), and keeps z at -10.
            Assert.Equal(new Vector3(1.2f, 5.4f, -10f), cam.PositionFollow);
            // A slow frame overshoots the corner; the clamp brings the camera back, still at z -10.
            EngineHost.Frame(0.5f);
            Assert.Equal(new Vector3(1.2f, 5.4f, -10f), cam.transform.position);
            EngineHost.SetTouchCount(2);
            play.Do("mouse -1 -1", "drag map");
            Assert.Equal(new Vector3(1.2f, 5.4f, -10f), cam.PositionFollow);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheSettingsShadeTheJoystickAndTheScreenNoise()
    {
        using (Play play = new Play())
        {
            play.Do("click btn_OpenSettingGame", "set sliderJstickAlpha 0.25", "set sliderScreenAlpha 0.6",
                "click btn_SaveSettings");
            play.NewGame().EndDialog();
            // Both pairs fit alpha = 1 - slider: 1 - 0.25 gives 0.75 for the joystick, and 1 - 0.6
            // gives 0.4 for the noise.
            Assert.Equal(0.75f, Play.Get<Image>("joystick").color.a, 3);
            Assert.Equal(0.4f, Play.Get<Image>("noise").color.a, 3);
            play.NoErrors();
        }
    }
}
