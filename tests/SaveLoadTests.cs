/*
 * Sets actor, item, quest and spawn-time values and a squad on the map, saves, and then checks
 * that the same state comes back twice. The first check reloads kordon straight from the build
 * list; the second boots the menu again over the same folder and continues the game. Saving must
 * leave four files in the test's data folder, and SameAsSaved carries the expected values for both
 * checks.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    // What the map holds after ActorManager.Save, read back from a fresh scene.
    static void SameAsSaved(Play play)
    {
        ActorManager am = Play.AM;
        Assert.Equal(4321, am.money);
        Assert.Equal(55f, am.hp);
        Assert.Equal(4, am.curLvl);
        Assert.Equal(7, am.humanCount);
        ItemsManager im = Play.IM;
        Assert.Equal(3, im.idWpn);
        Assert.Equal(2, im.idDetec);
        Assert.Equal(6, im.listEquipCount[14]);
        Assert.Equal(9, Play.QM.mainQuest);
        Assert.Equal(123f, Play.SM.listTime[5]);
        Assert.Equal(new Vector3(1f, 1.5f, 0), Play.Find("actor").transform.position);

        // Exactly one squad must be back, with id, count and rank as saved. Its target is matched
        // by object name, and its position is checked to one decimal.
        GameObject[] squads = GameObject.FindGameObjectsWithTag("squad");
        Assert.Single(squads);
        Squad s = squads[0].GetComponent<Squad>();
        Assert.Equal(new[] { 2, 3, 2 }, new[] { s.id, s.count, s.rank });
        Assert.Equal("p.atp", s.targetPoint.name);
        Assert.Equal(0.5f, s.transform.position.x, 1);
        Assert.Equal(-1f, s.transform.position.y, 1);
        play.NoErrors();
    }

    [Fact]
    public void SavedMapComesBackOnReloadAndOnContinue()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            ActorManager am = Play.AM;
            am.money = 4321;
            am.hp = 55;
            am.curLvl = 4;
            am.humanCount = 7;
            Play.IM.idWpn = 3;
            Play.IM.idDetec = 2;
            Play.IM.listEquipCount[14] = 6;
            Play.QM.mainQuest = 9;
            Play.SM.listTime[5] = 123;
            Play.Find("actor").transform.position = new Vector3(1f, 1.5f, 0);
            // Built as Play.Squad builds one, from the spawn manager's prefab and parented under
            // the map-tagged object, then placed at p.bridge_post.
            GameObject squad = Object.Instantiate(Play.SM.squad);
            squad.transform.SetParent(GameObject.FindGameObjectWithTag("map").transform, false);
            squad.transform.position = Play.Find("p.bridge_post").transform.position;
            Squad s = squad.GetComponent<Squad>();
            s.id = 2;
            s.count = 3;
            s.rank = 2;
            s.targetPoint = Play.Find("p.atp");
            am.Save();
            foreach (string file in new[] { "actor.save", "items.save", "kordon.save", "time.save" })
                Assert.True(File.Exists(Path.Combine(play.Folder, file)), file);

            // A fresh load of kordon must already show the saved state before any menu is
            // involved.
            play.Load("kordon");
            SameAsSaved(play);

            // Restart keeps the folder, so Continue must open kordon with the same values.
            play.Restart().Do("click btn_OpenContGame", "click btn_ContinueGame", "wait 0.1");
            Assert.Equal("kordon", EngineHost.ActiveSceneName);
            SameAsSaved(play);
        }
    }
}
