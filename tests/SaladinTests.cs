/*
 * Checks Saladin's fight. SaladinTrigger wakes the disabled Alasarmas when the Player-tagged
 * collider enters the area, and Alasarmas then walks to the player and swings a sword hit box. Die
 * counts Weapon-tagged hits with a two-second Defend between them, and at maxhits stops the chase.
 * When Disappear is called it hides Saladin, plays the sparks and shows the sword.
 */
using UnityEngine;
using Xunit;

public class SaladinTests : Scene
{
    readonly GameObject player, saladin, area;
    readonly Collider playerBody, spear;
    readonly Alasarmas alasarmas;
    readonly Die die;
    readonly Animator animator;

    public SaladinTests()
    {
        player = Place("Player", 0, 1, 0, "Player");
        playerBody = player.AddComponent<CapsuleCollider>();
        spear = Place("Spear", 0, 1, 1, "Weapon").AddComponent<CapsuleCollider>();
        saladin = Place("Saladin", 10, 1, 0);
        animator = saladin.AddComponent<Animator>();
        // Alasarmas starts disabled, so Saladin stays put until the area wakes him; maxhits 2
        // makes the second counted hit fatal.
        alasarmas = saladin.AddComponent<Alasarmas>();
        (alasarmas.player, alasarmas.animations, alasarmas.walkSpeed, alasarmas.enabled) = (player, animator, 2, false);
        alasarmas.SwordHitBox = Place("Sword", 10, 1, 0, "Weapon").AddComponent<CapsuleCollider>();
        die = saladin.AddComponent<Die>();
        die.maxhits = 2;
        die.system = Place("Sparks").AddComponent<ParticleSystem>();
        die.system.transform.SetParent(saladin.transform);
        die.epee = Place("epee");
        die.epee.SetActive(false);
        area = Place("Saladin Area");
        area.AddComponent<SaladinTrigger>().saladin = saladin;
        Host.Run(1, Step);
    }

    [Fact]
    public void Saladin_wakes_walks_up_swings_defends_and_dies_dropping_his_sword()
    {
        // A Weapon-tagged collider entering the area does not wake him; eight frames later he is
        // still at x 10.
        area.SendMessage("OnTriggerEnter", spear);
        Host.Run(8, Step);
        Near(new Vector3(10, 1, 0), saladin.transform.position);

        area.SendMessage("OnTriggerEnter", playerBody);
        Host.Run(40, Step);
        // Forty frames are 5 s, enough for 10 units at walkSpeed 2. He stops between 0.75 and 1
        // unit from the player, facing -X toward him.
        Assert.InRange((player.transform.position - saladin.transform.position).magnitude, 0.75, 1);
        Near(new Vector3(-1, 0, 0), saladin.transform.forward);

        saladin.SendMessage("OnTriggerEnter", playerBody);
        Assert.True(animator.GetBool("Melee Left Attack 01"));
        var stand = saladin.transform.position;
        player.transform.position = new Vector3(-5, 1, 0);
        Host.Run(2, Step);
        Assert.False(alasarmas.SwordHitBox.enabled);
        animator.Play("Melee Left Attack 01");
        Host.Run(2, Step);
        // The hit box follows the animator state, not the bool, and he holds his spot during the
        // swing even though the player has moved away. After Idle he walks toward the player
        // again.
        Assert.True(alasarmas.SwordHitBox.enabled);
        Near(stand, saladin.transform.position);
        saladin.SendMessage("AttackIsFinished");
        animator.Play("Idle");
        Host.Run(1, Step);
        Assert.False(alasarmas.SwordHitBox.enabled);
        Assert.True(saladin.transform.position.x < stand.x);

        saladin.SendMessage("OnTriggerEnter", spear);
        Host.Run(1, Step);
        Assert.True(animator.GetBool("Defend"));
        Assert.False(animator.GetBool("Melee Left Attack 01"));
        // Defend lasts 2 s: sixteen more frames end it, and the swing bool comes back.
        Host.Run(16, Step);
        Assert.False(animator.GetBool("Defend"));
        Assert.True(animator.GetBool("Melee Left Attack 01"));

        saladin.SendMessage("OnTriggerEnter", spear);
        Assert.True(animator.GetBool("Die"));
        Assert.False(alasarmas.enabled);
        saladin.SendMessage("Disappear");
        Assert.False(saladin.activeSelf);
        Assert.True(die.system.isPlaying);
        // The sparks are active in the hierarchy while Saladin is inactive, so after Disappear
        // they no longer sit under him.
        Assert.True(die.system.gameObject.activeInHierarchy);
        Assert.True(die.epee.activeSelf);
        Near(saladin.transform.position + new Vector3(0, 2, 0), die.epee.transform.position);
    }

    [Fact]
    public void No_swing_starts_while_Defend_plays_but_the_chase_stops()
    {
        area.SendMessage("OnTriggerEnter", playerBody);
        Host.Run(1, Step);
        animator.Play("Defend");
        // Touching him while Defend plays starts no swing, and over the next 4 frames he does not
        // move.
        saladin.SendMessage("OnTriggerEnter", playerBody);
        Assert.False(animator.GetBool("Melee Left Attack 01"));
        var stand = saladin.transform.position;
        Host.Run(4, Step);
        Near(stand, saladin.transform.position);
    }

    [Fact]
    public void Hits_during_the_two_seconds_of_Defend_are_not_counted()
    {
        saladin.SendMessage("OnTriggerEnter", spear);
        Host.Run(8, Step);
        saladin.SendMessage("OnTriggerEnter", spear);
        Assert.False(animator.GetBool("Die"));
        // The second hit lands 1 s into Defend and is ignored. Nine frames later (2.125 s after
        // the first hit) the next hit is the second counted one and kills him.
        Host.Run(9, Step);
        saladin.SendMessage("OnTriggerEnter", spear);
        Assert.True(animator.GetBool("Die"));
    }
}
