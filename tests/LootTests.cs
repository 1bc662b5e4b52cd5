/*
 * Spawns a one-human fight and kills the enemy, so that a loot box appears. The actor is then
 * steered to the box, because it only opens from within 0.3. The box's rolled contents must stay
 * the same when it is reopened. Then one entry is taken through the take window, and everything
 * else with the get-all button. Each take is checked against the bag counts, the bag weight and
 * the number of entries left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A dead enemy's loot box.</summary>
public class LootTests
{
    [Fact]
    public void TheBoxRollsOnceAndGivesOneEntryOrAll()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            SpawnManager sm = Play.SM;
            sm.canFight = false;
            sm.idHuman = 1;
            sm.enemyRank = 1;
            sm.countEnemy = 1;
            sm.SpawnFight();
            play.Do("wait 0.1", "click human1(Clone)");
            // The fight runs for up to 30 s, until the dead enemy leaves its box.
            Assert.True(play.Until(() => Play.Find("loot(Clone)") != null, 30));
            Transform box = Play.Find("loot(Clone)").transform, actor = Play.Find("actor_fight").transform;

            // Far from the box nothing opens; the actor walks up to it.
            play.Do("click loot(Clone)");
            Assert.Null(Play.Find("loot_window"));
            // Every step sets the axes to the unit vector from the actor to the box (dx / far, dy
            // / far), and stops once the distance drops under 0.3.
            Assert.True(play.Until(() =>
            {
                float far = Vector2.Distance(box.position, actor.position);
                EngineHost.SetAxis("Horizontal", (box.position.x - actor.position.x) / far);
                EngineHost.SetAxis("Vertical", (box.position.y - actor.position.y) / far);
                return far < 0.3f;
            }, 20));
            // The stick is released first, so that the actor stops before the box is clicked
            // again.
            play.Do("stick 0 0", "click loot(Clone)");
            Assert.NotNull(Play.Find("inv(Clone)"));
            Assert.Equal("Canvas_ui", Play.Find("loot_window").transform.parent.name);
            Transform content = Play.Find("loot_inventory").transform;
            string[] rolled = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).name).ToArray();
            Assert.Equal(new[] { "_equip5(Clone)", "_equip7(Clone)", "_equip15(Clone)", "_equip19(Clone)" }, rolled);

            // Opened again, the box keeps what it rolled.
            play.Do("click loot(Clone)", "wait 0.1");
            Assert.Equal(4, content.childCount);

            // One entry through the take window: the medkit.
            ItemsManager im = Play.IM;
            ActorManager am = Play.AM;
            float weight = am.invWeight;
            play.Do("set _equip15(Clone) 1");
            Assert.Equal("Взять <color=#C3AF41>(Аптечка)</color>", Play.Text("txt_sell_drop"));
            play.Do("click btn_sell_drop", "wait 0.1");
            Assert.Equal(3, im.listEquipCount[14]);
            // The medkit adds 0.005 to the bag weight, and its entry leaves the box.
            Assert.Equal(weight + 0.005f, am.invWeight, 5);
            Assert.Equal(3, content.childCount);

            // The rest at once: 29 and 20 rounds of two kinds and a bread.
            play.Do("click btn_GetAll", "wait 0.1");
            // The rounds come to 40 + 29 = 69 and 0 + 20 = 20, and the bread to 2 + 1 = 3.
            Assert.Equal(69, im.listEquipCount[4]);
            Assert.Equal(20, im.listEquipCount[6]);
            Assert.Equal(3, im.listEquipCount[18]);
            // The 49 rounds weigh 0.0002 each, and the bread 0.003, on top of the medkit.
            Assert.Equal(weight + 0.005f + 49 * 0.0002f + 0.003f, am.invWeight, 5);
            Assert.Equal(0, content.childCount);
            play.NoErrors();
        }
    }
}
