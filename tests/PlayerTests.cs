/*
 * Drives Move with held keys and 0.125 s frames, using the player from Scene.Player (walk 4, turn
 * 90 degrees per second, jump 5, swim 2). It covers turning, walking, jumping only from layer-8
 * ground, the timing of the spear hit box, and swimming inside a Water-tagged trigger.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void Player_walks_turns_jumps_and_attacks_on_land()
    {
        Ground();
        var move = Player();
        var animator = move.GetComponent<Animator>();

        // Eight frames are 1 s, so d at 90 degrees per second turns the player from +Z to +X.
        HoldFor("d", 8);
        Near(new Vector3(1, 0, 0), move.transform.forward);
        HoldFor("z", 8);
        Near(new Vector3(4, 1, 0), move.transform.position);
        // Backing up for 1 s covers only 2 units, half of walkSpeed, taking x from 4 to 2.
        HoldFor("s", 8);
        Near(new Vector3(2, 1, 0), move.transform.position);
        HoldFor("q", 4);
        // Half a second of q is 45 degrees left of +X, a forward of about (0.71, 0, 0.71).
        Near(new Vector3(0.71f, 0, 0.71f), move.transform.forward);

        Host.Press(KeyCode.Space);
        Host.Run(1, Step);
        Assert.Equal(5, move.GetComponent<Rigidbody>().velocity.y);

        Host.Press(KeyCode.A);
        Host.Run(1, Step);
        Assert.True(animator.GetBool("Spear Melee Attack 02"));
        // The attack bool is set at once, but the hit box is on only while the attack state plays,
        // and off again in Spear Idle.
        Assert.False(move.SpearHitBox.enabled);
        animator.Play("Spear Melee Attack 02");
        Host.Run(1, Step);
        Assert.True(move.SpearHitBox.enabled);
        animator.Play("Spear Idle");
        Host.Run(1, Step);
        Assert.False(move.SpearHitBox.enabled);
    }

    [Fact]
    public void Jump_needs_a_collider_of_the_ground_layers_under_the_player()
    {
        // groundLayers holds only layer 8, so a ground on layer 0 gives nothing to jump from.
        Ground(layer: 0);
        var move = Player();
        var body = move.GetComponent<Rigidbody>();
        Host.Press(KeyCode.Space);
        Host.Run(1, Step);
        Assert.Equal(0, body.velocity.y);

        Ground();
        // The ground's top is at y 0, so at y 5 the player has no ground under him and the jump is
        // refused.
        move.transform.position = new Vector3(0, 5, 0);
        Host.Press(KeyCode.Space);
        Host.Run(1, Step);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void In_water_the_player_swims_without_jumping_or_attacking_until_leaving_it()
    {
        Ground();
        var move = Player();
        var animator = move.GetComponent<Animator>();
        var water = Place("Lake", tag: "Water").AddComponent<Collider>();
        Host.Run(1, Step);

        move.gameObject.SendMessage("OnTriggerEnter", water);
        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.A);
        HoldFor("z", 8);
        Near(new Vector3(0, 1, 2), move.transform.position);
        Assert.True(animator.GetBool("Swim 02"));
        Assert.Equal(0, move.GetComponent<Rigidbody>().velocity.y);
        Assert.False(animator.GetBool("Spear Melee Attack 02"));

        move.gameObject.SendMessage("OnTriggerExit", water);
        HoldFor("z", 8);
        // Out of the water the same 1 s covers 4 units at walkSpeed, from z 2 to z 6, and the swim
        // bool is cleared.
        Near(new Vector3(0, 1, 6), move.transform.position);
        Assert.False(animator.GetBool("Swim 02"));
    }
}
