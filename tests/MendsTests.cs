using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The slips mended in src/, each through the path that a player takes.</summary>
public class MendsTests
{
    [Fact]
    public void TheClosedMarshExitSaysWhyInItsLog()
    {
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

    [Fact]
    public void AnEmptyFightCanBeLeft()
    {
        using (Play play = new Play().NewGame())
        {
            SpawnManager sm = Play.SM;
            sm.canFight = false;
            sm.idHuman = 1;
            sm.countEnemy = 0;
            sm.SpawnFight();
            play.Do("wait 0.1", "click btn_exit_fight(Clone)");
            Assert.True(sm.canFight);
            Assert.Null(Play.Find("fight_field(Clone)"));
            play.NoErrors();
        }
    }

    [Fact]
    public void DutyMembersGetTheMainQuestDialogueAndSideQuestsOtherwise()
    {
        using (Play play = new Play().NewGame())
        {
            play.Load("agroprom");
            Play.AM.actorFaction = 1;
            Quests qm = Play.QM;
            qm.mainQuest = 29;
            qm.CharacterDialog("Долг");
            Assert.Equal("DialogMain27", qm.idDialog);
            play.EndDialog();
            qm.CharacterDialog("Долг");
            Assert.Equal("DialogDuty1", qm.idDialog);
            play.NoErrors();
        }
    }

    [Fact]
    public void TappingAnEmptyArtefactCellOnlyPlaysItsSound()
    {
        using (Play play = new Play().NewGame())
        {
            play.Do("click btn_BtnInv", "click cell_art1");
            Assert.True(play.Printed("sound: sPlayerInv plays listSoundInv[5]"));
            Assert.Equal(0, Play.IM.idArt1);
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
