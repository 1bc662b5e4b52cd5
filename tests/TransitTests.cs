/*
 * Checks the map exits. For each scene after index 0 of Game.SceneNames, every exit is tapped
 * twice. A tap 0.25 away must only give a hint. A tap 0.15 away must show the loading overlay with
 * the target's name and picture, keep money across the load, and arrive at the matching exit on
 * the target map. Story gates are tried one quest stage below and at their opening stage. The
 * station gate is tried with each base flag missing in turn, and the marsh exit with a typed
 * click.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TransitTests
{
    /// <summary>
    /// PlayerPrefs flags for the five bases, each set to 1 or 0 by the tests.
    /// </summary>
    static readonly string[] bases = { "Army_base_a_as", "Depo_a_s", "Helicopter_a_b", "Zavod_a_y", "Anteni_a" };

    // An exit is named after the map it leads to, with the number of the way when there are two.
    static string Target(string exit)
    {
        // marsh2 gives marsh; svalka has no trailing digit and stays svalka.
        return exit.TrimEnd('1', '2');
    }

    // The actor stands dx right of the exit's point and taps it, outside a frame, so the loading
    // overlay can be seen before the step's end loads the scene.
    static void Tap(string exit, float dx)
    {
        Play.Find("actor").transform.position = Play.Find(exit).transform.position + new Vector3(dx, 0, 0);
        Play.Get<Button>(exit).onClick.Invoke();
    }

    /// <summary>
    /// Exit names come from the listPerehodPoint list of the Transit on the TRANSIT object.
    /// </summary>
    static List<string> Exits()
    {
        return Play.Get<Transit>("TRANSIT").listPerehodPoint.Select(t => t.name).ToList();
    }

    [Fact]
    public void EveryExitHintsFromAfarAndNearSavesShowsTheLoadAndArrivesOnTheWayBack()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Quest stage 64 and every base flag set leave no story gate shut during the loop.
            PlayerPrefs.SetInt("quest_main", 64);
            foreach (string flag in bases)
                PlayerPrefs.SetInt(flag, 1);
            Dictionary<string, string> picture = new Dictionary<string, string>();
            // Index 0 is skipped; each later scene is loaded in turn and all of its exits are
            // tried.
            for (int from = 1; from < Game.SceneNames.Length; from++)
            {
                string map = Game.SceneNames[from];
                play.Load(map);
                foreach (string exit in Exits())
                {
                    string to = Target(exit);
                    // From 0.25 away the tap only writes a hint to txt_log, and the map does not
                    // change.
                    Tap(exit, 0.25f);
                    Assert.StartsWith("Переход на <color=#64FF64FF>", Play.Text("txt_log"));
                    Assert.Equal(map, EngineHost.ActiveSceneName);

                    // A money value tied to the origin map shows that the value carries across
                    // this load.
                    Play.AM.money = 100 + from;
                    Tap(exit, 0.15f);
                    // Location names sit one below the scene index, so scene 1 is named by
                    // LocationNames[0].
                    Assert.Equal("Загрузка: <color=#C3AF41>" + Game.LocationNames[EngineHost.SceneIndex(to) - 1] + "</color>",
                        Play.Text("txt_load"));
                    Assert.Same(Play.Find("Canvas_ui").transform, Play.Find("img_load(Clone)").transform.parent);
                    string sprite = Play.Get<Image>("img_location").sprite.name;
                    // The first exit leading to a map records its picture, and every later exit to
                    // that map must show the same sprite.
                    Assert.Equal(picture.TryGetValue(to, out string seen) ? seen : picture[to] = sprite, sprite);

                    EngineHost.Step(0.1f);
                    Assert.Equal(to, EngineHost.ActiveSceneName);
                    Assert.Equal(100 + from, Play.AM.money);
                    // Worked case: exit marsh2 on kordon leads to marsh, and the suffix 2 makes
                    // the arrival point kordon2.
                    string back = map + exit.Substring(to.Length);
                    Assert.True(Vector2.Distance(Play.Find("actor").transform.position, Play.Find(back).transform.position) < 0.01f,
                        map + " -> " + exit + " arrives away from " + back);
                    // Reloading the origin map gives the next exit a fresh start.
                    play.Load(map);
                }
            }
            play.NoErrors();
        }
    }

    /// <summary>
    /// Each row gives the map, the exit, the last quest stage that keeps the exit shut, and the log
    /// text it shows.
    /// </summary>
    [Theory]
    [InlineData("kordon", "marsh2", 8, "Нужно узнать больше информации у Сидоровича.")]
    [InlineData("kordon", "svalka", 8, "Нужно узнать больше информации у Сидоровича.")]
    [InlineData("kordon", "dolina", 8, "Нужно узнать больше информации у Сидоровича.")]
    [InlineData("svalka", "bar", 22, "Необходимо помочь Дикому Напру!")]
    [InlineData("agroprom", "yantar", 22, "Необходимо помочь Дикому Напру!")]
    [InlineData("yantar", "bar", 22, "Необходимо помочь Дикому Напру!")]
    [InlineData("military", "bar", 22, "Необходимо помочь Дикому Напру!")]
    [InlineData("forest", "limansk", 44, "Нужно узнать больше информации у Лесника.")]
    public void AStoryGateHoldsUpToItsStageAndOpensAtTheNext(string map, string exit, int lastShut, string message)
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Load(map);
            Play.QM.mainQuest = lastShut;
            // One step after a tap at stage lastShut there must be the message, no scene change
            // and no loading overlay.
            Tap(exit, 0);
            EngineHost.Step(0.1f);
            Assert.Equal(message, Play.Text("txt_log"));
            Assert.Equal(map, EngineHost.ActiveSceneName);
            Assert.Null(Play.Find("img_load(Clone)"));

            // One stage later the same tap must load the target.
            Play.QM.mainQuest = lastShut + 1;
            Tap(exit, 0);
            EngineHost.Step(0.1f);
            Assert.Equal(Target(exit), EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheStationOpensOnlyWithAllFiveBasesTaken()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Each pass clears exactly one base flag, and all five passes must be refused with the
            // same message.
            play.Load("pripyat");
            foreach (string missing in bases)
            {
                foreach (string flag in bases)
                    PlayerPrefs.SetInt(flag, flag == missing ? 0 : 1);
                Tap("stancia", 0);
                EngineHost.Step(0.1f);
                Assert.Equal("Нужно уничтожить все базы.", Play.Text("txt_log"));
                Assert.Equal("pripyat", EngineHost.ActiveSceneName);
            }
            // After the loop only the last base is still 0, so setting it to 1 gives all five.
            PlayerPrefs.SetInt(bases[bases.Length - 1], 1);
            Tap("stancia", 0);
            EngineHost.Step(0.1f);
            Assert.Equal("stancia", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheClosedMarshExitSaysWhyInItsLog()
    {
        // Skips EndDialog after NewGame and clicks marsh1 through the command runner. The scene is
        // read from SceneManager directly.
        using (Play play = new Play().NewGame())
        {
            Play.QM.mainQuest = 8;
            Play.ActorTo("marsh1");
            play.Do("click marsh1", "wait 0.1");
            Assert.Equal("Нужно узнать больше информации у Сидоровича.", Play.Text("txt_log"));
            Assert.Equal("kordon", SceneManager.GetActiveScene().name);
            play.NoErrors();
        }
    }
}
