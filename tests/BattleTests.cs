using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A hostile squad that touches the actor starts a battle.</summary>
public class BattleTests
{
    // A map's quest marker switched on by the saved quest state, with the actor on its squad.
    static GameObject TouchMarkerSquad(Play play, string key, int value, string marker)
    {
        PlayerPrefs.SetInt(key, value);
        play.Load("kordon");
        GameObject squad = Play.Find(marker).transform.Find("squad").gameObject;
        Play.ActorTo(squad);
        return squad;
    }

    [Fact]
    public void AHostileSquadTouchingTheActorOpensTheFightAfterItsVoice()
    {
        using (Play play = new Play().NewGame())
        {
            // Sidorovich's first job: the bandits at the elevator, a marker with no dialogue.
            GameObject bandits = TouchMarkerSquad(play, "quest_main", 1, "elevatorSidor");
            int heard = play.Output.Count;
            play.Do("wait 1.4");
            Assert.False(Play.SM.canFight);
            Assert.Contains(play.Output.Skip(heard), l => l.StartsWith("sound: sPlayerNPC plays listSoundHuman["));
            Assert.True(bandits != null);
            Assert.Null(Play.Find("fight_field(Clone)"));

            play.Do("wait 0.2");
            Assert.True(bandits == null);
            Assert.InRange(Play.AM.exp, 100, 149);
            Assert.Null(Play.Find("elevatorSidor"));
            Assert.Equal(2, Play.QM.mainQuest);
            GameObject field = Play.Find("fight_field(Clone)");
            Assert.Equal("Canvas_map", field.transform.parent.name);
            Assert.True(play.Printed("sound: aPlayerFight plays listFightSound["));
            play.Do("wait 0.1");
            EnemyHuman[] enemies = GameObject.FindGameObjectsWithTag("enemy").Select(e => e.GetComponent<EnemyHuman>()).ToArray();
            Assert.Equal(3, enemies.Length);
            Assert.All(enemies, e => Assert.Equal(1, e.rank));
            Assert.All(enemies, e => Assert.Same(field.transform, e.transform.parent));
            Assert.Same(field.transform, GameObject.FindGameObjectWithTag("cover").transform.parent);
            play.NoErrors();
        }
    }

    [Fact]
    public void NoBattleWithFriendsOrWhileADialogueKeepsFightingOff()
    {
        using (Play play = new Play().NewGame())
        {
            // Kordon's opening dialogue is open: bandits walk into the actor and nothing starts.
            // A squad of that faction standing on the actor, on its way to Sidorovich.
            GameObject bandits = Play.Squad("actor", "p.sidor", 2, 0, 3).gameObject;
            play.Do("wait 2");
            Assert.True(bandits != null);
            Assert.Null(Play.Find("fight_field(Clone)"));

            // Closed, fighting is on again; stalkers on the actor are friends.
            Object.Destroy(bandits);
            play.EndDialog();
            Assert.True(Play.SM.canFight);
            Play.Squad("actor", "p.sidor", 11, 0, 3);
            play.Do("wait 2");
            Assert.Null(Play.Find("fight_field(Clone)"));
            play.NoErrors();
        }
    }

    [Fact]
    public void OnlyASquadHoldingABaseTakesIt()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // A roaming Duty squad beaten on kordon, a map without p.nii, takes no Duty base.
            Play.AM.actorFaction = 2;
            Squad duty = Play.Squad("p.bridge_post", "p.bridge_post", 3, 1, 2);
            duty.targetPoint = Play.Find("p.atp");
            play.Do("wait 0.1");
            Play.ActorTo(duty.gameObject);
            play.Do("wait 2");
            Assert.NotNull(Play.Find("fight_field(Clone)"));
            Assert.Equal(0, Play.AM.dutyBase);

            // The bandits holding the depot on svalka: beating them opens the depot's flag.
            play.Load("svalka");
            Squad bandits = Play.Squad("p.depo", "p.depo", 2, 1, 2);
            play.Do("wait 0.5");
            Assert.Equal("Бандиты", Play.Get<PointData>("p.depo").whoControl);
            Assert.Equal(0, PlayerPrefs.GetInt("Depo_a_s"));
            Play.ActorTo(bandits.gameObject);
            play.Do("wait 2");
            Assert.Equal(1, PlayerPrefs.GetInt("Depo_a_s"));
            play.NoErrors();
        }
    }
}
