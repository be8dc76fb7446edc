/*
 * These tests drive the boss fight. Mephisto sits under a hall, with his hand as a child and the
 * fireball as a child of the hand at scale 0.1, while followplayer stays disabled. He starts
 * hidden, and the hell gate brings the player in. Because transforms keep world positions,
 * reparenting moves nothing by itself; the tests check the fireball's parent and position
 * separately. Each hit must land while the fireball is out of the hand. Hp falls from 3 to 1, then
 * to 0, which doubles the fireball's scale, and the third hit sets Die.
 */
using UnityEngine;
using Xunit;

public class BossTests : Scene
{
    readonly GameObject player, hall, mephisto, hand, fireball, spellbook, tp;
    readonly Animator animator;
    readonly Pattern pattern;
    readonly hellgate gate;

    public BossTests()
    {
        player = Place("Player", 0, 1, 0, "Player");
        hall = Place("Hell");
        mephisto = Place("Mephisto", 99, -111, -255);
        mephisto.transform.SetParent(hall.transform);
        animator = mephisto.AddComponent<Animator>();
        hand = Place("Hand", 100, -109, -255);
        hand.transform.SetParent(mephisto.transform);
        fireball = Place("Fireball", 100, -109, -255);
        fireball.transform.SetParent(hand.transform);
        fireball.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        var follow = fireball.AddComponent<followplayer>();
        (follow.moveSpeed, follow.enabled) = (4, false);
        spellbook = Place("spellbook");
        spellbook.SetActive(false);
        tp = Place("tp");
        // Portal and Glow start inactive. The last check expects every child of tp to be shown
        // after the boss disappears.
        foreach (var name in new[] { "Portal", "Glow" })
        {
            var child = Place(name);
            child.transform.SetParent(tp.transform);
            child.SetActive(false);
        }
        pattern = mephisto.AddComponent<Pattern>();
        (pattern.animations, pattern.fireball, pattern.hand, pattern.spellbook, pattern.tp) = (animator, fireball, hand, spellbook, tp);
        pattern.hp = 3;
        mephisto.SetActive(false);
        gate = Place("Hell Gate").AddComponent<hellgate>();
        gate.mephisto = mephisto;
    }

    /// <summary>Runs the 5 s until the boss throws, checking the fireball stays in the hand until then.</summary>
    void Throw()
    {
        // For 40 frames the fireball stays in the hand while the Right Throw flag is set. On the
        // 41st frame it is moved under the hall.
        Host.Run(40, Step);
        Assert.Same(hand.transform, fireball.transform.parent);
        Assert.True(animator.GetBool("Right Throw"));
        Host.Run(1, Step);
        Assert.Same(hall.transform, fireball.transform.parent);
    }

    /// <summary>
    /// Each call adds another Collider to the fireball and sends it to Mephisto as a trigger
    /// contact.
    /// </summary>
    void HitBoss() => mephisto.SendMessage("OnTriggerEnter", fireball.AddComponent<Collider>());

    [Fact]
    public void The_boss_throws_its_fireball_which_reflected_back_costs_it_hp_until_it_dies()
    {
        gate.enteringHell();
        // The player lands 20 units in front of Mephisto along +z, which is why Mephisto is
        // expected to face (0, 0, 1).
        Near(new Vector3(99, -111, -235), player.transform.position);
        Assert.True(mephisto.activeInHierarchy);
        Throw();
        Near(new Vector3(0, 0, 1), mephisto.transform.forward);
        var target = player.transform.position + new Vector3(0, 0.5f, 0);
        var gap = (target - fireball.transform.position).magnitude;
        Host.Run(10, Step);
        // Over ten frames the fireball closes 5 units on a point half a unit above the player.
        Assert.Equal(gap - 5, (target - fireball.transform.position).magnitude, 0.01);

        // A Weapon contact reflects the fireball. It now heads for a point 3 units above Mephisto
        // and closes 2 units in one frame.
        fireball.SendMessage("OnTriggerEnter", Place("Spear", tag: "Weapon").AddComponent<Collider>());
        target = mephisto.transform.position + new Vector3(0, 3, 0);
        gap = (target - fireball.transform.position).magnitude;
        Host.Run(1, Step);
        Assert.Equal(gap - 2, (target - fireball.transform.position).magnitude, 0.01);

        HitBoss();
        Assert.Equal(1, pattern.hp);
        Assert.True(animator.GetBool("Take Damage"));
        // After a hit the fireball goes back into the hand, with followplayer disabled and no
        // longer reflected.
        Assert.Same(hand.transform, fireball.transform.parent);
        Near(hand.transform.position, fireball.transform.position);
        Assert.False(fireball.GetComponent<followplayer>().enabled);
        Assert.False(fireball.GetComponent<followplayer>().reflected);

        Throw();
        HitBoss();
        Assert.Equal(0, pattern.hp);
        Near(new Vector3(0.2f, 0.2f, 0.2f), fireball.transform.localScale);

        Throw();
        HitBoss();
        Assert.True(animator.GetBool("Die"));
        Assert.False(fireball.activeSelf);
        Assert.True(spellbook.activeSelf);
        mephisto.SendMessage("Disappear");
        Assert.False(mephisto.activeSelf);
        foreach (Transform child in tp.transform) Assert.True(child.gameObject.activeSelf);
    }

    [Fact]
    public void A_hit_while_the_fireball_is_in_the_hand_costs_nothing()
    {
        gate.enteringHell();
        // Only one frame runs, so the fireball is still in the hand when the hit arrives.
        Host.Run(1, Step);
        HitBoss();
        Assert.Equal(2, pattern.hp);
        Assert.False(animator.GetBool("Take Damage"));
    }

    [Fact]
    public void Entering_hell_shows_no_boss_at_0_hp()
    {
        // At 0 hp the gate still moves the player, but Mephisto stays hidden.
        pattern.hp = 0;
        gate.enteringHell();
        Near(new Vector3(99, -111, -235), player.transform.position);
        Assert.False(mephisto.activeSelf);
    }
}
