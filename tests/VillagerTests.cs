/*
 * Checks the CoursPartout villager. trigger() moves him to a start point and sets his line, after
 * which he runs only while staying inside his area's collider. He turns toward the area object
 * when he leaves it, gives up the stick when the player catches him, and is put back after ending
 * up below the ground.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VillagerTests : Scene
{
    readonly CoursPartout kavin;
    readonly GameObject area, acquiescement, baton;
    readonly Collider inArea;
    readonly Text text;

    public VillagerTests()
    {
        // After trigger() the villager's start point shares this tree's x and lies 10 units behind
        // it in z.
        Place("Tree3 (4)", -37, 0, -125);
        area = Place("Kavin Area", -40, 0, -140);
        inArea = area.AddComponent<Collider>();
        var villager = Place("Kavin", -50, 0, -150, "NPC");
        villager.AddComponent<TextActivation>().UiObject = Place("Kavin UI");
        kavin = villager.AddComponent<CoursPartout>();
        text = Place("TextBox").AddComponent<Text>();
        acquiescement = Place("acquiescement");
        baton = Place("baton");
        baton.SetActive(false);
        (kavin.walkSpeed, kavin.turnSpeed, kavin.animations, kavin.TextBox, kavin.acquiescement, kavin.baton) =
            (2, 90, villager.AddComponent<Animator>(), text.gameObject, acquiescement, baton);
        Host.Run(1, Step);
    }

    /// <summary>Frames in which the villager stays inside other.</summary>
    void Stay(int frames, Collider other)
    {
        // Each iteration runs one frame and then reports the villager as still inside other.
        for (var frame = 0; frame < frames; frame++)
        {
            Host.Run(1, Step);
            kavin.gameObject.SendMessage("OnTriggerStay", other);
        }
    }

    [Fact]
    public void Caught_while_running_in_his_area_the_villager_gives_up_the_stick()
    {
        kavin.trigger();
        Near(new Vector3(-37, 0, -135), kavin.transform.position);
        Near(new Vector3(0, 0, 1), kavin.transform.forward);
        Assert.False(acquiescement.activeSelf);
        Assert.Equal("Aïe, Oh nion tu m'as attrapé \nLe bâton est dans ma cabane stuv", text.text);

        Stay(59, inArea);
        // Fifty-nine frames are 7.375 s, and at walkSpeed 2 that is 14.75 units, from z -135 to
        // -120.25, still facing +Z.
        Near(new Vector3(-37, 0, -120.25f), kavin.transform.position);
        Near(new Vector3(0, 0, 1), kavin.transform.forward);
        Assert.True(kavin.animations.GetBool("Run"));
        Stay(1, inArea);
        // The 60th stay frame turns him to face along x.
        Assert.Equal(1, Math.Abs(kavin.transform.forward.x), 0.01);

        kavin.gameObject.SendMessage("OnTriggerEnter", Place("Player", tag: "Player").AddComponent<Collider>());
        Assert.True(baton.activeSelf);
        // The stick appears at (-34, 1, -148) and the run stops: four more stay frames leave him
        // where he was caught.
        Near(new Vector3(-34, 1, -148), baton.transform.position);
        Assert.False(kavin.animations.GetBool("Run"));
        var caught = kavin.transform.position;
        Stay(4, inArea);
        Near(caught, kavin.transform.position);
    }

    [Fact]
    public void He_runs_only_once_triggered_and_inside_his_area_turns_back_to_it_and_is_put_back_after_a_fall()
    {
        Stay(4, inArea);
        Near(new Vector3(-50, 0, -150), kavin.transform.position);

        kavin.trigger();
        // Staying inside a collider that is not his area's does not make him run.
        Stay(4, Place("Field").AddComponent<Collider>());
        Near(new Vector3(-37, 0, -135), kavin.transform.position);

        kavin.gameObject.SendMessage("OnTriggerExit", inArea);
        var back = area.transform.position - kavin.transform.position;
        // Leaving the area points him straight at the area object's position.
        Near(back * (1 / back.magnitude), kavin.transform.forward);

        kavin.transform.position = new Vector3(-37, -3, -135);
        Host.Run(1, Step);
        // Placed at y -3, below the ground, he is put back at (-65, 5, -162) within one frame.
        Near(new Vector3(-65, 5, -162), kavin.transform.position);
    }
}
