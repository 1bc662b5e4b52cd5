using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Fighting on the fight field, and the rules of damage, magazine and reload.</summary>
public class FightTests
{
    // What a battle with a squad of that kind opens (SpawnFight, after the squad's voice).
    static void Fight(Play play, int idHuman, int idMonster, int rank, int count)
    {
        SpawnManager sm = Play.SM;
        sm.canFight = false;
        sm.idHuman = idHuman;
        sm.idMonster = idMonster;
        sm.enemyRank = rank;
        sm.countEnemy = count;
        sm.SpawnFight();
        play.Do("wait 0.1");
    }

    [Fact]
    public void TheActorMovesAimsShootsAndWinsTheFight()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Saved after Сидорович's first task and continued: no dialogue has run since the load.
            play.Do("click p.sidor", "click btn_char").EndDialog().Do("click btn_BtnPDA", "click btn_SaveGame",
                "click btn_OpenToMenu", "click btn_InToMenu", "wait 0.1", "click btn_OpenContGame", "click btn_ContinueGame", "wait 0.1");
            Fight(play, 1, 0, 1, 1);
            Assert.Null(Play.Find("jSprint"));

            // The stick moves the fighter, within the field.
            Transform actor = Play.Find("actor_fight").transform;
            float x = actor.localPosition.x;
            play.Do("stick 1 0", "wait 0.5", "stick 0 0");
            Assert.Equal(x + 30, actor.localPosition.x, 1);
            play.Do("stick -1 0", "wait 3", "stick 0 0");
            Assert.Equal(-330, actor.localPosition.x);

            // The human fires bursts that hurt the actor.
            Assert.True(play.Until(() => Play.AM.hp < 100, 20));
            Assert.True(play.Printed("sound: sPlayerActor plays listSoundActor["));

            GameObject enemy = Play.Find("human1(Clone)");
            int heard = play.Output.Count;
            play.Do("click human1(Clone)", "wait 0.02");
            Assert.True(enemy.transform.Find("aim").gameObject.activeSelf);
            Assert.Same(enemy.transform, Play.Get<CameraScroller>("Main Camera").ObjectLook);
            Assert.Equal(7, Play.IM.magazineCount);
            Assert.Contains("sound: sPlayerWpn plays listSoundWpn[0]", play.Output.Skip(heard));

            Assert.True(play.Until(() => enemy.GetComponent<EnemyHuman>().hp < 100, 10));
            Assert.Equal(80, enemy.GetComponent<EnemyHuman>().hp, 3);
            Assert.Null(Play.Find("btn_exit_fight(Clone)"));
            // Two bullets reaching him in the same step, as after a slow frame: he dies once.
            enemy.GetComponent<EnemyHuman>().hp = 0.1f;
            for (int i = 0; i < 2; i++)
            {
                GameObject bullet = Object.Instantiate(Play.Get<ActorFight>("actor_fight").bullet);
                bullet.transform.SetParent(Play.Find("fight_field(Clone)").transform, false);
                bullet.transform.position = enemy.transform.position;
            }
            Assert.True(play.Until(() => enemy == null, 30));
            Assert.NotNull(Play.Find("loot(Clone)"));
            Assert.Equal(1, Play.AM.humanCount);
            Assert.Equal(0, Play.SM.countEnemy);

            play.Do("click btn_exit_fight(Clone)", "wait 0.1");
            Assert.True(play.Printed("sound: aPlayerFight plays listFightSound[9]"));
            Assert.Null(Play.Find("fight_field(Clone)"));
            Assert.True(Play.SM.canFight);
            Assert.NotNull(Play.Find("jSprint"));
            Assert.Same(Play.Find("actor").transform, Play.Get<CameraScroller>("Main Camera").ObjectLook);
            play.NoErrors();
        }
    }

    [Fact]
    public void DamageIsDividedByArmourAndEnemiesHitByDifficulty()
    {
        using (Play play = new Play())
        {
            play.Do("click btn_OpenNewGame", "click btn_NewGame", "set Choise_complexity 2",
                "click btn_StartGame", "wait 0.1");
            play.EndDialog();
            ActorManager am = Play.AM;

            // A shot at an experienced human: the pistol's 0.2 over his armour, 0.01 times 1.5.
            Fight(play, 1, 0, 2, 1);
            EnemyHuman human = Play.Get<EnemyHuman>("human1(Clone)");
            play.Do("click human1(Clone)", "wait 0.02");
            Assert.True(play.Until(() => human.hp < 100, 10));
            Assert.Equal(100 - 0.2f / 0.015f, human.hp, 3);
            play.Do("call human1(Clone) EnemyHuman.ActorShooting false");

            // His bullets: 0.02 times 2 for his rank, times 1.5 for the difficulty, over the jacket's 0.1.
            float hp = am.hp;
            Assert.True(play.Until(() => am.hp < hp, 20));
            Assert.Equal(hp - 0.6f, am.hp, 3);
            play.Do("call SPAWN_MANAGER SpawnManager.EndFight");
            Assert.Null(Play.Find("fight_field(Clone)"));

            // An experienced mutant's strike: 0.03 times 2 times 1.5 over 0.1.
            Fight(play, 0, 1, 2, 1);
            Transform monster = Play.Find("monster1(Clone)").transform, actor = Play.Find("actor_fight").transform;
            // It starts out of reach (0.5) and strikes once it has come close.
            Assert.True(Vector2.Distance(monster.position, actor.position) > 0.5f);
            hp = am.hp;
            Assert.True(play.Until(() => am.hp < hp, 10));
            Assert.Equal(hp - 0.9f, am.hp, 3);
            play.NoErrors();
        }
    }

    [Fact]
    public void TheMagazineEmptiesShotByShotAndReloadsFromTheStock()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ItemsManager im = Play.IM;
            Fight(play, 1, 0, 3, 1);

            // The pistol's strike delay, 3.65 at 0.3 a step, lets a shot go every 13 steps.
            play.Do("click human1(Clone)", "wait 0.2");
            Assert.Equal(7, im.magazineCount);
            play.Do("wait 0.1");
            Assert.Equal(6, im.magazineCount);

            // The empty magazine reloads on its own, 2.2 s after the reload sound.
            Assert.True(play.Until(() => im.magazineCount == 0, 3));
            play.Do("call human1(Clone) EnemyHuman.ActorShooting false", "wait 2.1");
            Assert.True(play.Printed("sound: sPlayerWpn plays listSoundWpn[20]"));
            Assert.Equal(0, im.magazineCount);
            play.Do("wait 0.2");
            Assert.Equal(8, im.magazineCount);
            Assert.Equal(32, im.listEquipCount[4]);

            // The reload button with less in stock than the magazine lacks: what there is goes in.
            im.magazineCount = 2;
            im.listEquipCount[4] = 3;
            play.Do("click btn_Reload", "wait 2.3");
            Assert.Equal(5, im.magazineCount);
            Assert.Equal(0, im.listEquipCount[4]);

            // Nothing left at all: the empty click, and no reload.
            im.magazineCount = 0;
            play.Do("click human1(Clone)", "wait 0.1");
            Assert.True(play.Printed("sound: sPlayerWpn plays listSoundWpn[35]"));
            Assert.True(im.canReload);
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
}
