using System.Linq;
using Xunit;

public class SoundTests
{
    // The clip index of the last "<source> plays <list>[i]" line, -1 when none was printed.
    static int Last(Play play, string source, string list)
    {
        string start = "sound: " + source + " plays " + list + "[";
        string line = play.Output.LastOrDefault(l => l.StartsWith(start));
        return line == null ? -1 : int.Parse(line.Substring(start.Length).TrimEnd(']'));
    }

    static int Count(Play play, string source)
    {
        return play.Output.Count(l => l.StartsWith("sound: " + source + " plays "));
    }

    [Fact]
    public void AmbienceTradersFightAndWeaponsEachPlayTheirClips()
    {
        using (Play play = new Play().NewGame().EndDialog())
        {
            // Sidorovich (character 8) greets and says goodbye with his own clips.
            play.Do("click p.sidor", "click btn_trade");
            Assert.InRange(Last(play, "aPlayerCharacters", "listVoiceCharacters"), 41, 44);
            play.Do("click btn_inv_close");
            Assert.InRange(Last(play, "aPlayerCharacters", "listVoiceCharacters"), 38, 40);

            // A fight with one soldier (human id 1): its music and voice, a shot with the last round,
            // the empty click, a reload, and the closing music.
            SpawnManager sm = Play.SM;
            sm.idHuman = 1;
            sm.countEnemy = 1;
            sm.SpawnFight();
            Assert.InRange(Last(play, "aPlayerFight", "listFightSound"), 0, 7);
            Assert.InRange(Last(play, "sPlayerNPC", "listSoundHuman"), 0, 13);
            Play.IM.magazineCount = 1;
            Play.IM.listEquipCount[Play.IM.idAmmo] = 0;
            play.Do("wait 0.1", "click human1(Clone)", "wait 0.5");
            Assert.True(play.Printed("sound: sPlayerWpn plays listSoundWpn[0]"));
            Assert.True(play.Printed("sound: sPlayerWpn plays listSoundWpn[35]"));
            play.Do("click btn_Reload");
            Assert.Equal(20, Last(play, "sPlayerWpn", "listSoundWpn"));
            sm.EndFight();
            Assert.Equal(9, Last(play, "aPlayerFight", "listFightSound"));

            // On a quiet map: the first ambience follows itself (40 s clips), the second waits
            // 60 to 98 s.
            play.Load("stancia");
            int amb1 = Count(play, "aPlayerAmb1"), amb2 = Count(play, "aPlayerAmb2");
            play.Do("wait 40");
            Assert.Equal(amb1 + 1, Count(play, "aPlayerAmb1"));
            play.Do("wait 19.5");
            Assert.Equal(amb2, Count(play, "aPlayerAmb2"));
            play.Do("wait 40");
            Assert.Equal(amb2 + 1, Count(play, "aPlayerAmb2"));
            Assert.Equal(amb1 + 2, Count(play, "aPlayerAmb1"));
            play.NoErrors();
        }
    }
}
