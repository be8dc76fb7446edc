/*
 * These tests build a player, an archer area with its trigger, an arrow template, two archers and
 * a campfire whose talk UI the trigger controls. They check three things: that the archers shoot
 * only while the player is inside the area, that archers playing Die hold fire, and that the
 * campfire speaks only once every archer is inactive. Each test gets a fresh scene, run for one
 * frame so that every behaviour has started.
 */
using UnityEngine;
using Xunit;

public class ArcherTests : Scene
{
    readonly GameObject player, area, arrow, archer1, archer2, campfire, talk;
    readonly Collider playerBody;

    public ArcherTests()
    {
        player = Place("Player", 0, 1, 0, "Player");
        playerBody = player.AddComponent<CapsuleCollider>();
        area = Place("Archer Area", 0, 0, 10);
        // The tagged arrow is a template. Shots are expected to be copies named "arrow(Clone)",
        // while the template itself never moves.
        arrow = Place("arrow", 0, 0, 10, "Arrow");
        arrow.AddComponent<projectile>().speed = 16;
        archer1 = Archer(-5);
        archer2 = Archer(5);
        campfire = Place("Campfire", 0, 0, 15);
        talk = Place("Campfire UI");
        campfire.AddComponent<TextActivation>().UiObject = talk;
        var trigger = area.AddComponent<ArcherTrigger>();
        (trigger.archer1, trigger.archer2, trigger.campfire, trigger.UIObject, trigger.scene) = (archer1, archer2, campfire, talk, area);
        Host.Run(1, Step);
    }

    GameObject Archer(float x)
    {
        var archer = Place("Archer", x, 0, 20, "Archer");
        archer.AddComponent<Animator>();
        var behavior = archer.AddComponent<ArcherBehavior>();
        (behavior.player, behavior.arrow) = (player, arrow);
        return archer;
    }

    [Fact]
    public void Awake_archers_face_the_player_and_shoot_an_arrow_every_5_seconds()
    {
        // Before the player enters, 48 frames pass and the only Arrow-tagged object is still the
        // template, so idle archers do not shoot.
        Host.Run(48, Step);
        Assert.Single(GameObject.FindGameObjectsWithTag("Arrow"));

        area.SendMessage("OnTriggerEnter", playerBody);
        // After 40 frames inside the area, archer1 faces the player and has its shoot flag set,
        // but it has not yet released an arrow.
        Host.Run(40, Step);
        var aim = player.transform.position - archer1.transform.position;
        Near(aim * (1 / aim.magnitude), archer1.transform.forward);
        Assert.True(archer1.GetComponent<Animator>().GetBool("Longbow Shoot Attack 01"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Arrow"));

        Host.Run(1, Step);
        Assert.False(archer1.GetComponent<Animator>().GetBool("Longbow Shoot Attack 01"));
        // The 41st frame clears the flag and adds one clone per archer, making three arrows with
        // the template.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Arrow").Length);
        var shot = GameObject.Find("arrow(Clone)");
        // The shot starts half a unit above archer1. One frame later it is 2 units further along
        // archer1's forward, which fits its speed of 16.
        var from = archer1.transform.position + new Vector3(0, 0.5f, 0);
        Near(from, shot.transform.position);
        Host.Run(1, Step);
        Near(from + archer1.transform.forward * 2, shot.transform.position);
        Host.Run(39, Step);
        // After 39 more frames the clone is gone, and the template still rests at (0, 0, 10).
        Assert.Null(GameObject.Find("arrow(Clone)"));
        Near(new Vector3(0, 0, 10), arrow.transform.position);

        area.SendMessage("OnTriggerExit", playerBody);
        // Once the player has left, 48 frames pass without a single new shot.
        Host.Run(48, Step);
        Assert.Null(GameObject.Find("arrow(Clone)"));

        // Any collider tagged Weapon kills an archer. The Disappear event then deactivates it.
        archer1.SendMessage("OnTriggerEnter", Place("Spear", tag: "Weapon").AddComponent<Collider>());
        Assert.True(archer1.GetComponent<Animator>().GetBool("Die"));
        archer1.SendMessage("Disappear");
        Assert.False(archer1.activeSelf);
    }

    [Fact]
    public void An_archer_playing_Die_shoots_no_arrow()
    {
        area.SendMessage("OnTriggerEnter", playerBody);
        // With both archers held in the Die state, 41 frames inside the area produce no arrow.
        archer1.GetComponent<Animator>().Play("Die");
        archer2.GetComponent<Animator>().Play("Die");
        Host.Run(41, Step);
        Assert.Null(GameObject.Find("arrow(Clone)"));
    }

    [Fact]
    public void The_campfire_talks_only_once_no_archer_is_left()
    {
        var text = campfire.GetComponent<TextActivation>();
        // The talk UI is switched on here so that the first check can show the trigger hides it
        // while archers remain.
        talk.SetActive(true);
        area.SendMessage("OnTriggerStay", playerBody);
        Assert.False(text.enabled);
        Assert.False(talk.activeSelf);

        archer1.SetActive(false);
        area.SendMessage("OnTriggerStay", playerBody);
        Assert.False(text.enabled);

        archer2.SetActive(false);
        area.SendMessage("OnTriggerStay", playerBody);
        Assert.True(text.enabled);
    }
}
