/*
 * Checks Music's crossfades as the player is moved along z while the other objects stay put:
 * Mephisto at z 200, Saladin at 400, the archer at 650 and Pierrus at the origin. Each area starts
 * its own AudioSource. Plain and fight music move by 0.01 per frame, so a volume read after a
 * known number of frames shows which way each track is fading.
 */
using UnityEngine;
using Xunit;

public class MusicTests : Scene
{
    readonly GameObject player, saladin, archer;
    readonly AudioSource plain, fight, boss, theme;

    public MusicTests()
    {
        player = Place("Player", 0, 0, 1000, "Player");
        saladin = Place("Saladin", 0, 0, 400);
        Place("Archer Area", 0, 0, 600);
        archer = Place("Archer", 0, 0, 650, "Archer");
        var music = Place("Music").AddComponent<Music>();
        (music.player, music.saladin, music.mephisto, music.pierrus) = (player, saladin, Place("Mephisto", 0, 0, 200), Place("Pierrus"));
        plain = music.plainmusic = music.gameObject.AddComponent<AudioSource>();
        fight = music.fightmusic = music.gameObject.AddComponent<AudioSource>();
        boss = music.bossmusic = music.gameObject.AddComponent<AudioSource>();
        theme = music.pierrusmusic = music.gameObject.AddComponent<AudioSource>();
        (plain.volume, fight.volume) = (0.25f, 0);
        // Plain starts playing at 0.25 and fight starts silent; these are the levels the fades
        // count from.
        plain.Play();
    }

    void Go(float z, int frames)
    {
        player.transform.position = new Vector3(0, 0, z);
        Host.Run(frames, Step);
    }

    [Fact]
    public void Each_area_plays_its_music_and_leaving_it_stops_it()
    {
        Go(10, 1);
        Assert.True(theme.isPlaying);
        Assert.Equal(0.24, plain.volume, 0.001);

        Go(150, 1);
        Assert.False(theme.isPlaying);
        Assert.True(boss.isPlaying);

        Go(390, 1);
        Assert.False(boss.isPlaying);
        Assert.True(fight.isPlaying);
        Assert.Equal(0.01, fight.volume, 0.001);
        // This is the third frame away from plain territory: 0.25 minus three steps of 0.01 gives
        // 0.22. Fight has had one step up.
        Assert.Equal(0.22, plain.volume, 0.001);
        Host.Run(60, Step);
        // Another 61 steps would push fight past 0.6 and plain below zero. Instead fight stops
        // near 0.5 and plain stops at 0.
        Assert.InRange(fight.volume, 0.5, 0.511);
        Assert.Equal(0, plain.volume);

        Go(1000, 1);
        Assert.Equal(0.01, plain.volume, 0.001);
        Host.Run(60, Step);
        Assert.False(fight.isPlaying);
        Assert.Equal(0, fight.volume);
        Assert.InRange(plain.volume, 0.25, 0.261);
    }

    [Fact]
    public void Fight_music_plays_only_while_the_fight_is_on_and_fades_out_after_it()
    {
        Go(610, 10);
        Assert.True(fight.isPlaying);
        archer.SetActive(false);
        Host.Run(5, Step);
        Assert.True(fight.isPlaying);
        // Ten frames up put fight at 0.10. Five frames after the archer is gone bring it to 0.05,
        // and five more stop it while plain climbs back from 0.15 to 0.25.
        Assert.Equal(0.05, fight.volume, 0.001);
        Host.Run(5, Step);
        Assert.False(fight.isPlaying);
        Assert.Equal(0.25, plain.volume, 0.001);

        saladin.SetActive(false);
        // With Saladin inactive, standing 10 units from his position starts no fight music.
        Go(390, 1);
        Assert.False(fight.isPlaying);
    }
}
