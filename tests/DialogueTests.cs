/*
 * Checks two trigger scripts by sending Unity trigger messages by hand and stepping frames.
 * TextActivation shows its UI object only while a Player-tagged collider stays near the NPC, and
 * turns the NPC toward that player. TriggeringNPCs writes one console line per frame while the
 * player touches an NPC-tagged collider.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DialogueTests : Scene
{
    [Fact]
    public void The_dialogue_shows_while_the_player_is_in_range_and_the_npc_faces_him()
    {
        var player = Place("Player", 10, 0, 0, "Player");
        var playerBody = player.AddComponent<CapsuleCollider>();
        var npc = Place("Shirley", 0, 0, 0, "NPC");
        var dialogue = Place("Dialogue");
        npc.AddComponent<TextActivation>().UiObject = dialogue;
        // The dialogue object is created active, so reading it inactive after this frame shows the
        // component hides it before any contact.
        Host.Run(1, Step);
        Assert.False(dialogue.activeSelf);

        // A collider without the Player tag must leave the dialogue hidden.
        npc.SendMessage("OnTriggerStay", Place("Rock").AddComponent<Collider>());
        Assert.False(dialogue.activeSelf);
        npc.SendMessage("OnTriggerStay", playerBody);
        Host.Run(1, Step);
        Assert.True(dialogue.activeSelf);
        // The player sits at x 10 and the NPC at the origin, so facing him gives a forward of +X.
        Near(new Vector3(1, 0, 0), npc.transform.forward);

        npc.SendMessage("OnTriggerExit", playerBody);
        // The player moves to +Z after the exit, yet the NPC's forward stays +X, so it stops
        // turning once the player has left.
        player.transform.position = new Vector3(0, 0, 10);
        Host.Run(1, Step);
        Assert.False(dialogue.activeSelf);
        Near(new Vector3(1, 0, 0), npc.transform.forward);
    }

    [Fact]
    public void The_player_reports_the_npc_he_touches_until_he_leaves_it()
    {
        var player = Place("Player", tag: "Player");
        player.AddComponent<TriggeringNPCs>();
        var npc = Place("Irma", tag: "NPC").AddComponent<Collider>();
        var log = new StringWriter();
        var console = Console.Out;
        // Console output is captured so the lines can be counted; the finally restores it even if
        // a step throws.
        Console.SetOut(log);
        try
        {
            player.SendMessage("OnTriggerEnter", Place("Rock").AddComponent<Collider>());
            Host.Run(1, Step);
            player.SendMessage("OnTriggerEnter", npc);
            Host.Run(2, Step);
            player.SendMessage("OnTriggerExit", npc);
            Host.Run(1, Step);
        }
        finally
        {
            Console.SetOut(console);
        }
        var line = "Player is triggering with Irma (UnityEngine.GameObject)";
        // The rock frame logs nothing, and the two frames in contact log one line each. The frame
        // after the exit logs nothing, which leaves exactly two lines.
        Assert.Equal(new[] { line, line }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
