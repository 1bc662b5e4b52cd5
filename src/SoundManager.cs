/*
 * Plays the game's audio on four AudioSources. The first ambient track is replayed whenever it
 * falls silent, and a second ambient layer fires at random intervals. The other two sources play
 * fight cues and character voice lines. Volumes are read from PlayerPrefs at start. CharacterMeet
 * and CharacterLeave turn a character id and one random roll into a voice clip index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] listAmb1;
    public AudioClip[] listAmb2;
    public AudioClip[] listVoiceCharacters;
    public AudioClip[] listFightSound;
    public AudioSource aPlayerAmb1;
    public AudioSource aPlayerAmb2;
    public AudioSource aPlayerCharacters;
    public AudioSource aPlayerFight;
    
    private void Start()
    {
        StartCoroutine(RandomAmb2());

        // PlayerPrefs.GetFloat returns 0 for a missing key, so a source stays silent until its
        // volume has been saved once.
        aPlayerAmb1.volume = PlayerPrefs.GetFloat("sPlayerAmb1");
        aPlayerAmb2.volume = PlayerPrefs.GetFloat("sPlayerAmb2");
        aPlayerCharacters.volume = PlayerPrefs.GetFloat("sPlayerNPC");
        aPlayerFight.volume = PlayerPrefs.GetFloat("sPlayerFight");
    }

    private void Update() 
    {
        // This check runs every frame, and whenever the first ambient source is idle a random clip
        // from listAmb1 starts, which gives continuous shuffled ambience.
        if(!aPlayerAmb1.isPlaying)
        {
            int r = Random.Range(0, listAmb1.Length);
            aPlayerAmb1.PlayOneShot(listAmb1[r]);
        }
    }

    IEnumerator RandomAmb2()
    {
        while(true)
        {
            // Integer Random.Range excludes the upper bound, so the pause is 60 to 98 seconds
            // between clips; the loop repeats until the coroutine is stopped.
            yield return new WaitForSeconds(Random.Range(60, 99));
            aPlayerAmb2.PlayOneShot(listAmb2[(Random.Range(0, listAmb2.Length))]);
        }
    }

    public void MusicFight()
    {
        // Picks one of indices 0 to 7, because the upper bound is excluded.
        aPlayerFight.PlayOneShot(listFightSound[Random.Range(0,8)]);
    }

    public void EndFight()
    {
        // Uses the fixed index 9, outside the random range that MusicFight uses, so listFightSound
        // needs at least ten clips.
        aPlayerFight.PlayOneShot(listFightSound[9]);
    }

    public void CharacterMeet(int idChar)
    {
        // The roll is 1 to 11 because the upper bound is excluded. The blocks below map it to a
        // per-character clip index; only the first matching block runs, since those indices can
        // themselves fall into a later block's range.
        int toSource=Random.Range(1, 12);

        // For example, idChar 2 with a roll of 5 lands in the 4 to 6 block and plays clip 9. An
        // idChar outside 1 to 8 keeps the roll itself as the index.
        if (toSource >= 1 && toSource <= 3)
        {
            if (idChar==1) toSource = 3;
            if (idChar==2) toSource = 8;
            if (idChar==3) toSource = 13;
            if (idChar==4) toSource = 18;
            if (idChar==5) toSource = 24;
            if (idChar==6) toSource = 30;
            if (idChar==7) toSource = 35;
            if (idChar==8) toSource = 41;
        }
        else if (toSource >= 4 && toSource <= 6)
        {
            if (idChar==1) toSource = 4;
            if (idChar==2) toSource = 9;
            if (idChar==3) toSource = 14;
            if (idChar==4) toSource = 19;
            if (idChar==5) toSource = 25;
            if (idChar==6) toSource = 31;
            if (idChar==7) toSource = 36;
            if (idChar==8) toSource = 42;
        }
        else if (toSource >= 7 && toSource <= 9)
        {
            if (idChar==1) toSource = 5;
            if (idChar==2) toSource = 10;
            if (idChar==3) toSource = 13;
            if (idChar==4) toSource = 20;
            if (idChar==5) toSource = 26;
            if (idChar==6) toSource = 30;
            if (idChar==7) toSource = 37;
            if (idChar==8) toSource = 43;
        }
        else if (toSource >= 10 && toSource <= 12)
        {
            if (idChar==1) toSource = 4;
            if (idChar==2) toSource = 11;
            if (idChar==3) toSource = 14;
            if (idChar==4) toSource = 19;
            if (idChar==5) toSource = 25;
            if (idChar==6) toSource = 31;
            if (idChar==7) toSource = 36;
            if (idChar==8) toSource = 44;
        }

        // With idChar 8 the index can reach 44, so listVoiceCharacters needs at least 45 clips.
        aPlayerCharacters.PlayOneShot(listVoiceCharacters[toSource]);
    }

    public void CharacterLeave(int idChar)
    {
        // Uses the same roll-and-map scheme as CharacterMeet but with the lower clip indices, and
        // only the first matching block applies. For example, idChar 4 with a roll of 8 lands in
        // the 7 to 9 block and plays clip 16.
        int toSource=Random.Range(1, 12);

        if (toSource >= 1 && toSource <= 3)
        {
            if (idChar==1) toSource = 0;
            if (idChar==2) toSource = 6;
            if (idChar==3) toSource = 12;
            if (idChar==4) toSource = 16;
            if (idChar==5) toSource = 21;
            if (idChar==6) toSource = 27;
            if (idChar==7) toSource = 32;
            if (idChar==8) toSource = 38;
        }
        else if (toSource >= 4 && toSource <= 6)
        {
            if (idChar==1) toSource = 1;
            if (idChar==2) toSource = 7;
            if (idChar==3) toSource = 12;
            if (idChar==4) toSource = 15;
            if (idChar==5) toSource = 22;
            if (idChar==6) toSource = 28;
            if (idChar==7) toSource = 33;
            if (idChar==8) toSource = 39;
        }
        else if (toSource >= 7 && toSource <= 9)
        {
            if (idChar==1) toSource = 2;
            if (idChar==2) toSource = 6;
            if (idChar==3) toSource = 12;
            if (idChar==4) toSource = 16;
            if (idChar==5) toSource = 23;
            if (idChar==6) toSource = 29;
            if (idChar==7) toSource = 34;
            if (idChar==8) toSource = 40;
        }
        else if (toSource >= 10 && toSource <= 12)
        {
            if (idChar==1) toSource = 1;
            if (idChar==2) toSource = 7;
            if (idChar==3) toSource = 12;
            if (idChar==4) toSource = 17;
            if (idChar==5) toSource = 22;
            if (idChar==6) toSource = 28;
            if (idChar==7) toSource = 33;
            if (idChar==8) toSource = 39;
        }

        aPlayerCharacters.PlayOneShot(listVoiceCharacters[toSource]);
    }
}
