/*
 * These tests cover how the player dies and respawns. The player gets DeathAndRespawn wired to a
 * disabled Saladin, a hidden Mephisto with a disabled Pattern, and a fireball and hand that start
 * unparented. Touch and Collide each place a new object and send it to the player as a trigger
 * contact or a collision. The tests check which contacts kill, that nothing restarts a death
 * already playing, that Disappear respawns the player and resets only the fights that are on, and
 * that falling out of the world kills.
 */
using UnityEngine;
using Xunit;

public class DeathTests : Scene
{
    readonly Move move;
    readonly Animator animator;
    readonly GameObject saladin, mephisto, fireball, hand;
    readonly Pattern pattern;

    public DeathTests()
    {
        Ground();
        move = Player();
        animator = move.GetComponent<Animator>();
        saladin = Place("Saladin", 5, 1, 5);
        saladin.AddComponent<Alasarmas>().enabled = false;
        mephisto = Place("Mephisto", 99, -111, -255);
        pattern = mephisto.AddComponent<Pattern>();
        pattern.enabled = false;
        mephisto.SetActive(false);
        fireball = Place("Fireball", 99, -111, -240);
        hand = Place("Hand", 100, -109, -255);
        var death = move.gameObject.AddComponent<DeathAndRespawn>();
        (death.animations, death.saladin, death.mephisto, death.fireball, death.hand) = (animator, saladin, mephisto, fireball, hand);
    }

    void Touch(string name, string tag = "Untagged") =>
        move.gameObject.SendMessage("OnTriggerEnter", Place(name, tag: tag).AddComponent<Collider>());

    void Collide(string name) => move.gameObject.SendMessage("OnCollisionEnter", new Collision(Place(name)));

    [Fact]
    public void A_weapon_kills_the_player_and_Disappear_respawns_him_and_resets_the_fights()
    {
        // The fights are switched on, with the boss at 0 hp and the fireball grown to 0.2, so that
        // the respawn has something to reset.
        saladin.GetComponent<Alasarmas>().enabled = true;
        mephisto.SetActive(true);
        pattern.enabled = true;
        pattern.hp = 0;
        fireball.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

        Touch("Sword", "Weapon");
        Assert.True(animator.GetBool("Die"));
        Assert.False(move.enabled);

        move.gameObject.SendMessage("Disappear");
        // Disappear puts the player at (-55, 6, -187) with Move enabled again. It puts Saladin
        // back at (-12, 6, -190) asleep, returns the fireball to the hand at scale 0.1, restores
        // the boss's hp to 3 and hides Mephisto.
        Near(new Vector3(-55, 6, -187), move.transform.position);
        Assert.True(move.enabled);
        Near(new Vector3(-12, 6, -190), saladin.transform.position);
        Assert.False(saladin.GetComponent<Alasarmas>().enabled);
        Assert.Same(hand.transform, fireball.transform.parent);
        Near(hand.transform.position, fireball.transform.position);
        Near(new Vector3(0.1f, 0.1f, 0.1f), fireball.transform.localScale);
        Assert.Equal(3, pattern.hp);
        Assert.False(mephisto.activeSelf);
    }

    [Fact]
    public void Arrows_and_the_fireball_kill_too_but_nothing_restarts_Die_while_it_plays()
    {
        // An untagged rock kills neither as a contact nor as a collision.
        Touch("Rock");
        Collide("Rock");
        Assert.False(animator.GetBool("Die"));

        // An untagged contact named "arrow(Clone)" still kills, so the name alone is enough.
        Touch("arrow(Clone)");
        Assert.True(animator.GetBool("Die"));
        Assert.False(move.enabled);

        // The death is undone by hand. While the Die state plays, neither a sword nor the fireball
        // may set Die again.
        animator.ResetTrigger("Die");
        move.enabled = true;
        animator.Play("Die");
        Touch("Sword", "Weapon");
        Collide("Fireball");
        Assert.False(animator.GetBool("Die"));
        Assert.True(move.enabled);

        // Once the state has left Die, the fireball kills again.
        animator.Play("Spear Idle");
        Collide("Fireball");
        Assert.True(animator.GetBool("Die"));
        Assert.False(move.enabled);
    }

    [Fact]
    public void Disappear_leaves_fights_that_are_not_on_alone()
    {
        // Mephisto is shown, but Pattern and Alasarmas are off, so Disappear must leave Saladin's
        // place, the hp and the fireball's missing parent as they are.
        mephisto.SetActive(true);
        pattern.hp = 1;
        move.gameObject.SendMessage("Disappear");
        Near(new Vector3(5, 1, 5), saladin.transform.position);
        Assert.True(mephisto.activeSelf);
        Assert.Equal(1, pattern.hp);
        Assert.Null(fireball.transform.parent);
    }

    [Fact]
    public void Falling_below_minus_130_restores_the_position_and_starts_the_death()
    {
        Host.Run(1, Step);
        // At y -131 the player is below -130. The next frame moves him back to the respawn point
        // and starts the death.
        move.transform.position = new Vector3(0, -131, 0);
        Host.Run(1, Step);
        Near(new Vector3(-55, 6, -187), move.transform.position);
        Assert.True(animator.GetBool("Die"));
        Assert.False(move.enabled);
    }
}
