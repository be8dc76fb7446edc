/*
 * Checks that the teleport pad leaves an untagged rock where it is, and moves the Player-tagged
 * object to (21, 13, -245).
 */
using UnityEngine;
using Xunit;

public class TeleportTests : Scene
{
    [Fact]
    public void The_pad_moves_the_player_and_nothing_else()
    {
        var player = Place("Player", 0, 1, 0, "Player");
        var rock = Place("Rock", 1, 1, 1);
        var pad = Place("Pad");
        pad.AddComponent<teleport>();

        pad.SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
        Near(new Vector3(1, 1, 1), rock.transform.position);
        Near(new Vector3(0, 1, 0), player.transform.position);

        pad.SendMessage("OnTriggerEnter", player.AddComponent<CapsuleCollider>());
        Near(new Vector3(21, 13, -245), player.transform.position);
    }
}
