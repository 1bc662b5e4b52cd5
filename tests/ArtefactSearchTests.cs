using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Searching an anomaly for artefacts.</summary>
public class ArtefactSearchTests
{
    [Fact]
    public void ADetectorFindsAnArtefactThatIsCaughtByStayingNearIt()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // A visit late in kordon's cycle: no squads come while the search's cooldown runs.
            Play.SM.listTime[1] = 300;
            Play.SM.SaveTime();
            play.Load("kordon");
            Play.ActorTo("p.anomaly");

            play.Do("click p.anomaly", "click btn_art");
            Assert.Equal("Для поиска артефактов необходим детектор!", Play.Text("txt_log"));
            play.Do("click btn_ExitBg");

            ItemsManager im = Play.IM;
            im.idDetec = 1;
            play.Do("click p.anomaly", "click btn_art");
            Assert.Equal("В данный момент нет артефактов, попробуйте позже.", Play.Text("txt_log"));
            play.Do("click btn_CloseWindow", "wait 160", "click p.anomaly", "click btn_art", "wait 0.1");

            // The «Отклик» picks from the first two of the detectors' table.
            Artefact art = Play.Get<Artefact>("artefact(Clone)");
            Assert.Equal(Play.SM.idArtFind, art.id);
            Assert.Contains(art.id, new[] { 7, 10 });
            Assert.Equal("Canvas_map", Play.Find("fight_field(Clone)").transform.parent.name);
            Assert.False(Play.SM.canFight);
            Transform actor = Play.Find("actor_fight").transform;
            Image gauge = art.artFill.GetComponent<Image>();
            float jump = 0, fill = 0;
            Vector3 was = art.transform.position;
            int id = art.id;
            Assert.True(play.Until(() =>
            {
                if (art == null)
                    return true;
                jump = System.Math.Max(jump, Vector2.Distance(was, art.transform.position));
                fill = System.Math.Max(fill, gauge.fillAmount);
                was = art.transform.position;
                float far = Vector2.Distance(art.transform.position, actor.position);
                EngineHost.SetAxis("Horizontal", (art.transform.position.x - actor.position.x) / far);
                EngineHost.SetAxis("Vertical", (art.transform.position.y - actor.position.y) / far);
                return false;
            }, 60, 0.04f));
            play.Do("stick 0 0");
            // It jumped away when the actor came close (it wanders 0.008 a step), and the gauge filled;
            // at two fixed steps a frame it is still collected once.
            Assert.True(jump > 0.1f);
            Assert.True(fill > 0.9f);
            Assert.Equal(1, im.listArtCount[id]);
            Assert.Equal(1, Play.AM.artsCount);
            Assert.False(Play.SM.canFindArt);
            play.Do("click btn_exit_fight(Clone)", "wait 0.1");
            Assert.Null(Play.Find("fight_field(Clone)"));
            Assert.True(Play.SM.canFight);
            play.NoErrors();
        }
    }
}
