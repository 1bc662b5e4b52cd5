/*
 * Opens the PDA in the bar scene with the actor's stats and quest flags set directly. It checks
 * the level-up, the home texts, the quest page, the achievements, the moves between pages, saving,
 * the menu confirmation toggle, a latched achievement and the return to the menu. A second test
 * places an enemy squad on the actor and checks that saving is refused. Shown treats any found
 * object as visible.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PdaTests
{
    static bool Shown(string name)
    {
        return Play.Find(name) != null;
    }

    [Fact]
    public void ThePdaShowsLevelsPlaceCountersPagesAndAchievementsSavesAndLeaves()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            play.Load("bar");
            ActorManager am = Play.AM;
            // Opening the PDA turns 2350 exp at level 18 into two level-ups, 18 → 20, which use up
            // 2000 and leave 350.
            am.exp = 2350;
            am.curLvl = 18;
            am.humanCount = 250;
            am.monsterCount = 249;
            am.artsCount = 25;
            am.money = 50000;
            am.detecAch = 1;
            am.dutyBase = 1;
            Play.QM.mainQuest = 34;
            Play.QM.q_duty1 = 1;
            play.Do("click btn_BtnPDA", "wait 0.1");
            Assert.Equal(new[] { 20, 350 }, new[] { am.curLvl, am.exp });
            Assert.Equal(350f, Play.Get<Slider>("slider_exp").value);
            Assert.Equal(new[] { "20", "Ветеран", "20", "21", "Бар", "250", "249", "25" },
                new[] { "txt_level", "txt_rank", "txt_cur_lvl", "txt_next_lvl", "txt_location", "stk_count", "mnstr_count", "art_count" }
                    .Select(Play.Text));

            play.Do("click btn_OpenQuestPage");
            Assert.Equal("Доложить «Долгу» про убийство стронглава", Play.Text("quest_main"));
            // Only the first duty quest is flagged, so only its entry shows.
            Assert.True(Shown("q_duty1") && !Shown("q_duty2"));

            play.Do("click btn_OpenAchivePage");
            Assert.False(Shown("questPage"));
            foreach (string on in new[] { "a_killer", "a_arts", "a_richer", "a_legend", "a_pro_stk", "a_free", "a_strong" })
                Assert.True(Shown(on), on);
            // The hunter and duty marks stay off, since their conditions are not met.
            Assert.False(Shown("a_hunter") || Shown("a_duty"));

            play.Do("click btn_OpenMapPage");
            Assert.True(Shown("mapPage") && !Shown("achivePage"));
            play.Do("click btn_OpenHomePage");
            Assert.False(Shown("mapPage") || Shown("questPage") || Shown("achivePage"));

            play.Do("click btn_SaveGame");
            Assert.Equal("ИГРА СОХРАНЕНА", Play.Text("txt_log_pda"));
            // The save is named after the current scene, here bar.save.
            Assert.True(File.Exists(Path.Combine(play.Folder, "bar.save")));

            play.Do("click btn_OpenToMenu");
            Assert.True(Shown("toMenuBg"));
            // The same button opens and closes the menu confirmation.
            play.Do("click btn_OpenToMenu");
            Assert.False(Shown("toMenuBg"));

            // Spent money keeps the rich mark, which is latched.
            play.Do("click btn_ClosePDA", "wait 0.1");
            Assert.False(Shown("pda(Clone)"));
            // Zero money after the rich mark was earned must not clear it.
            am.money = 0;
            play.Do("click btn_BtnPDA", "wait 0.1", "click btn_OpenAchivePage");
            Assert.True(Shown("a_richer"));

            play.Do("click btn_OpenToMenu", "click btn_InToMenu", "wait 0.1");
            Assert.Equal("menu", EngineHost.ActiveSceneName);
            play.NoErrors();
        }
    }

    [Fact]
    public void SavingIsRefusedInABattle()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // A squad of id 2 and count 2 is placed on the actor's position, which puts the actor
            // in a battle.
            GameObject bandits = Object.Instantiate(Play.SM.squad);
            bandits.transform.SetParent(GameObject.FindGameObjectWithTag("map").transform, false);
            bandits.transform.position = Play.Find("actor").transform.position;
            bandits.GetComponent<Squad>().id = 2;
            bandits.GetComponent<Squad>().count = 2;
            bandits.GetComponent<Squad>().targetPoint = Play.Find("p.sidor");
            play.Do("wait 0.1", "click btn_BtnPDA", "wait 0.1", "click btn_SaveGame");
            Assert.Equal("Невозможно сохранить игру в бою или при поиске артефактов.", Play.Text("txt_log"));
            Assert.Equal("", Play.Text("txt_log_pda"));
            // No PDA message appears and no actor save is written: only the refusal in txt_log.
            Assert.False(File.Exists(Path.Combine(play.Folder, "actor.save")));
            play.NoErrors();
        }
    }
}
