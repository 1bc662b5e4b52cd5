/*
 * Drives the quest dialogues through clicks on map points and markers, and through Quests
 * directly. It covers Sidorovich's first job, camping by a fire, a marker that answers differently
 * by distance, Wolf's paid errand, and which dialogue ids move the main stage, start a side quest
 * or change the actor's faction. Several tests store the main stage under quest_main in
 * PlayerPrefs and then reload kordon, so the map is built from that stage.
 */
using UnityEngine;
using Xunit;

public class DialogTests
{
    // What every caller of DialogManager does: the window first, then the dialogue id.
    static void Open(string idDialog)
    {
        Object.Instantiate(Play.QM.dialogWindow);
        Play.QM.idDialog = idDialog;
        Play.QM.DialogManager();
    }

    [Fact]
    public void SidorovichsFirstDialogueStartsTheElevatorStageAndLetsTheActorWalkAfter()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // While Sidorovich's first line shows, there is no exit button, fighting is off and
            // the stage is still 0.
            play.Do("click p.sidor", "click btn_char");
            Assert.Equal("Сидорович: Новенький? Работа для тебя найдётся.", Play.Text("txt_dialog"));
            Assert.Null(Play.Find("btn_exit"));
            Assert.False(Play.SM.canFight);
            Assert.Equal(0, Play.QM.mainQuest);

            // Continuing reaches the elevator line, which sets stage 1 and puts the elevatorSidor
            // marker on the map.
            play.Do("click btn_continue");
            Assert.StartsWith("Сидорович: На элеваторе", Play.Text("txt_dialog"));
            Assert.Equal(1, Play.QM.mainQuest);
            Assert.NotNull(Play.Find("elevatorSidor"));
            // After exit, the PDA's quest page names the new task, and fighting is allowed again.
            play.Do("click btn_exit", "click btn_BtnPDA", "click btn_OpenQuestPage");
            Assert.Equal("Зачистить элеватор", Play.Text("quest_main"));
            Assert.True(Play.SM.canFight);

            // More than 0.05 of movement to the right in one second of stick input shows that the
            // closed dialogue no longer holds the actor still.
            Vector3 before = Play.Find("actor").transform.position;
            play.Do("click btn_ClosePDA", "stick 1 0", "wait 1");
            Assert.True(Play.Find("actor").transform.position.x > before.x + 0.05f);
            play.NoErrors();
        }
    }

    [Fact]
    public void CampingTellsAStoryAndHealsUntilTheWindowCloses()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Starting at hp 50 and rad 20, two seconds by the fire must raise one and lower the
            // other by more than 0.5 while campTime is on.
            Play.AM.hp = 50;
            Play.AM.rad = 20;
            Play.ActorTo("p.novice_village");
            play.Do("click p.novice_village", "click btn_camp");
            Assert.StartsWith("DialogStory", Play.QM.idDialog);
            Assert.StartsWith("У костра:", Play.Text("txt_dialog"));
            Assert.True(Play.AM.campTime);

            play.Do("wait 2");
            Assert.True(Play.AM.hp > 50.5f && Play.AM.rad < 19.5f);
            // The camp window shows hp truncated to a whole number.
            Assert.Equal("" + (int)Play.AM.hp, Play.Text("hp_camp(Clone)"));
            play.EndDialog();
            Assert.False(Play.AM.campTime);
            play.NoErrors();
        }
    }

    [Fact]
    public void AQuestMarkerTalksWhenNearAndNamesItsTaskFromAfar()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // At stage 3, clicking the marker from afar opens a task window naming the job instead
            // of a dialogue.
            PlayerPrefs.SetInt("quest_main", 3);
            play.Load("kordon");
            play.Do("click deadStkSidor");
            Assert.Equal("Задание", Play.Text("txt_title"));
            Assert.Equal("Найти сталкера Сидоровича возле старого поезда", Play.Text("txt_log"));

            play.Do("click btn_CloseWindow");
            // Next to the marker, the same click opens its dialogue, and ending it moves the stage
            // from 3 to 4.
            Play.ActorTo("deadStkSidor");
            play.Do("click deadStkSidor");
            Assert.Equal("Сталкер мёртв. Рядом лежит его КПК.", Play.Text("txt_dialog"));
            play.EndDialog();
            Assert.Equal(4, Play.QM.mainQuest);
            play.NoErrors();
        }
    }

    [Fact]
    public void WolfsFirstErrandPaysItsRewardAndMovesStageFiveOn()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Stage 5. Talking at the novice village gives Wolf's errand, after which the korMerc
            // marker's squad can be met and fought.
            PlayerPrefs.SetInt("quest_main", 5);
            play.Load("kordon");
            // Wolf's errand puts its squad on the map at once.
            Play.ActorTo("p.novice_village");
            play.Do("click p.novice_village", "click btn_char").EndDialog();
            Play.ActorTo(Play.Find("korMerc").transform.Find("squad").gameObject);
            play.Do("wait 2");
            Assert.NotNull(Play.Find("fight_field(Clone)"));
            // The player's last shots: each enemy at no health dies and the last brings the exit.
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
            {
                enemy.GetComponent<EnemyHuman>().hp = 0;
                enemy.GetComponent<EnemyHuman>().EnemyDeath();
            }
            // The 1500 reward is paid only when the thanks dialogue ends, after which the pending
            // reward is 0, q_wolf1 is 2 and the stage is 6.
            int money = Play.AM.money;
            play.Do("wait 0.1", "click btn_exit_fight(Clone)");
            Assert.Equal("Волк: Спасибо за работу, сталкер.", Play.Text("txt_dialog"));
            play.EndDialog();
            Assert.Equal(money + 1500, Play.AM.money);
            Assert.Equal(2, Play.QM.q_wolf1);
            Assert.Equal(0, Play.QM.reward);
            Assert.Equal(6, Play.QM.mainQuest);
            Play.ActorTo("p.sidor");
            play.Do("click p.sidor", "click btn_char");
            Assert.StartsWith("Сидорович: План есть.", Play.Text("txt_dialog"));
            play.NoErrors();
        }
    }

    [Fact]
    public void DialogueOutcomes()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            Quests qm = Play.QM;
            // A side quest offer starts its quest.
            Open("DialogWolf1");
            play.EndDialog();
            Assert.Equal(1, qm.q_wolf1);
            // A leader's dialogue takes a player of no faction in.
            Open("DialogChehov");
            play.EndDialog();
            Assert.Equal(2, Play.AM.actorFaction);
            // A refusal and an arrival that another dialogue of its stage follows change nothing.
            qm.mainQuest = 36;
            Open("DialogMain32");
            play.EndDialog();
            Open("DialogWolfNot");
            play.EndDialog();
            Assert.Equal(36, qm.mainQuest);
            // A main dialogue opened again after its stage moves nothing back or on.
            Open("DialogMain1");
            play.EndDialog();
            Assert.Equal(36, qm.mainQuest);
            // An id with no lines shows nothing and closes.
            Open("DialogNoSuchLine");
            play.Do("wait 0.1");
            Assert.Null(Play.Find("dialog_window(Clone)"));
            Assert.True(Play.SM.canFight);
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
            // At stage 29, the first talk with Долг gives DialogMain27; once that ends, a second
            // talk gives the side quest dialogue DialogDuty1.
            qm.mainQuest = 29;
            qm.CharacterDialog("Долг");
            Assert.Equal("DialogMain27", qm.idDialog);
            play.EndDialog();
            qm.CharacterDialog("Долг");
            Assert.Equal("DialogDuty1", qm.idDialog);
            play.NoErrors();
        }
    }
}
