using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what it needs as the scene file would:
/// objects placed, components added, fields wired as in the inspector.</summary>
public abstract class Scene
{
    /// <summary>An eighth of a second: a step that sums without rounding.</summary>
    protected const float Step = 0.125f;

    protected Scene() => Host.Clear();

    protected static GameObject Place(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var placed = new GameObject(name) { tag = tag };
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    /// <summary>A ground box on layer 8 whose top is at y 0.</summary>
    protected static GameObject Ground(int layer = 8)
    {
        var ground = Place("Ground", 0, -0.5f, 0);
        ground.layer = layer;
        ground.AddComponent<Collider>().size = new Vector3(400, 1, 400);
        return ground;
    }

    /// <summary>The player standing at (x, 1, z) facing +Z, keys z, s, q, d, ground on layer 8.</summary>
    protected static Move Player(float x = 0, float z = 0)
    {
        var player = Place("Player", x, 1, z, "Player");
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>();
        var move = player.AddComponent<Move>();
        move.SpearHitBox = Place("Spear", x, 1, z + 0.5f, "Weapon").AddComponent<CapsuleCollider>();
        move.groundLayers = 1 << 8;
        (move.walkSpeed, move.turnSpeed, move.jumpSpeed, move.swimSpeed) = (4, 90, 5, 2);
        (move.inputFront, move.inputBack, move.inputLeft, move.inputRight) = ("z", "s", "q", "d");
        return move;
    }

    /// <summary>Holds the key for the given frames.</summary>
    protected static void HoldFor(string key, int frames)
    {
        Host.Hold(key);
        Host.Run(frames, Step);
        Host.Release(key);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01);
        Assert.Equal(expected.y, actual.y, 0.01);
        Assert.Equal(expected.z, actual.z, 0.01);
    }
}
