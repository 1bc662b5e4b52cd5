/*
 * Plays kordon from a new game and checks its squads. Spawners send squads that take points, and
 * the patrol walks its waypoints. The mutant spawner sends four ids. Fight losses follow rank and
 * count, and a map entered late in its cycle spawns nothing. Spawned finds a spawned squad among
 * the scene objects, and Owner reads the faction name that controls a point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The squads on the map, and the rules of their fights.</summary>
public class SquadTests
{
    /// <summary>
    /// Only objects named squad(Clone) count, so the patrol and other squad objects are ignored.
    /// Null when none has the id.
    /// </summary>
    static Squad Spawned(int id)
    {
        return EngineHost.SceneObjects().Select(g => g.GetComponent<Squad>()).FirstOrDefault(s => s != null && s.id == id && s.name == "squad(Clone)");
    }

    static string Owner(string point)
    {
        return Play.Get<PointData>(point).whoControl;
    }

    [Fact]
    public void SpawnersSendSquadsThatTakePointsAndAPatrolWalksItsRoute()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Kordon's army base starts free: its spawner first sends the big squad that takes it.
            Assert.True(play.Until(() => Spawned(1) != null, 60));
            Squad army = Spawned(1);
            GameObject post = Play.Find("p.south_post");
            Assert.True(Vector2.Distance(army.transform.position, post.transform.position) < 0.01f);
            Assert.Equal(3, army.rank);
            Assert.Equal(10, army.count);
            // Half a second at the post lets the squad take it, which sets both the point's owner
            // and the squad's controlPoint.
            play.Do("wait 0.5");
            Assert.Equal("Военные", Owner("p.south_post"));
            Assert.Equal(post, army.controlPoint);

            // Clicking the squad fills the info window with its faction, count, rank and attitude.
            play.Do("click squad(Clone)");
            Assert.Equal("Военные", Play.Text("txt_squad_title"));
            Assert.Equal("Количество: <color=#C3AF41>10</color>\nРанг: <color=#C3AF41>Ветераны</color>\nОтношение: <color=#C3AF41>Враги</color>",
                Play.Text("txt_squad_log"));

            // The stalkers' patrol walks from the village to the bridge and back, and on again.
            SquadWP patrol = Play.Get<SquadWP>("squadWP");
            GameObject village = Play.Find("p.novice_village");
            // The patrol gets up to 40 seconds to reach the village. One second later its waypoint
            // index is 1 and it has moved more than 0.05 away.
            Assert.True(play.Until(() => Vector2.Distance(patrol.transform.position, village.transform.position) < 0.01f, 40));
            play.Do("wait 1");
            Assert.Equal(1, patrol.numWP);
            Assert.True(Vector2.Distance(patrol.transform.position, village.transform.position) > 0.05f);
            play.NoErrors();
        }
    }

    [Fact]
    public void KordonsMutantSpawnerSendsEachOfItsFourKinds()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            HashSet<int> kinds = new HashSet<int>();
            // Samples once per second for up to 900 seconds and stops early once four distinct ids
            // above 100 have been seen.
            for (int second = 0; second < 900 && kinds.Count < 4; second++)
            {
                play.Do("wait 1");
                kinds.UnionWith(EngineHost.SceneObjects().Select(g => g.GetComponent<Squad>()).Where(s => s != null && s.id > 100).Select(s => s.id));
            }
            Assert.Equal(new[] { 102, 103, 107, 109 }, kinds.OrderBy(k => k));
            play.NoErrors();
        }
    }

    [Fact]
    public void SquadLossesGoByRankAndCountAndALoserFreesItsPoint()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Equal ranks: the larger squad lives on, less the other's count, and keeps its point.
            Squad army = Play.Squad("p.atp", "p.atp", 1, 1, 5);
            // The first squad gets a tenth of a second to take p.atp. The second is then set 0.19
            // to its right, and a bullet must exist within 0.04 s.
            play.Do("wait 0.1");
            Squad stalkers = Play.Squad("p.atp", "p.broken_hutor", 11, 1, 3);
            stalkers.transform.position = army.transform.position + new Vector3(0.19f, 0, 0);
            play.Do("wait 0.04");
            Assert.NotNull(Play.Find("squad_bullet(Clone)"));
            play.Do("wait 2");
            Assert.True(stalkers == null);
            Assert.True(army != null);
            // Equal ranks: 5 less 3 leaves the army 2.
            Assert.Equal(2, army.count);
            Assert.Equal("Военные", Owner("p.atp"));

            // A higher rank loses the other's count over its rank; the beaten holder frees its point.
            Squad dogs = Play.Squad("p.broken_hutor", "p.broken_hutor", 103, 1, 4);
            play.Do("wait 0.1");
            Assert.Equal("Слепые псы", Owner("p.broken_hutor"));
            Squad veterans = Play.Squad("p.broken_hutor", "p.south_post", 2, 3, 10);
            play.Do("wait 2");
            Assert.True(dogs == null);
            // The rank-3 squad loses 4 over 3, which comes to 1 here, so 10 leaves 9. The dogs
            // held the point, so its owner is cleared to empty.
            Assert.Equal(9, veterans.count);
            Assert.Equal("", Owner("p.broken_hutor"));

            // A higher rank left with nobody falls too.
            Squad few = Play.Squad("p.mutant1", "p.mutant1", 5, 2, 1);
            Squad many = Play.Squad("p.mutant1", "p.mutant1", 7, 1, 4);
            play.Do("wait 2");
            // Rank 2 with a count of 1 against 4 of rank 1: two seconds later neither squad
            // exists.
            Assert.True(few == null && many == null);
            play.NoErrors();
        }
    }

    [Fact]
    public void AMapEnteredLateInItsCycleGetsNoSquads()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Slot 1 of the spawn times is set to 300 and saved before kordon is loaded again.
            // After 100 s the map must hold no squad clone.
            Play.SM.listTime[1] = 300;
            Play.SM.SaveTime();
            play.Load("kordon");
            play.Do("wait 100");
            Assert.Null(Play.Find("squad(Clone)"));
            play.NoErrors();
        }
    }
}
