/*
 * These tests check that four ambient scripts keep their animator flags on and that tourne turns
 * its object. One frame runs Start, and two of the flags are then cleared by hand. Seven more
 * frames must set them back, and must turn the crystal so that its forward is the Z axis turned
 * 200 degrees about Y: (sin 200°, 0, cos 200°) = (-0.342, 0, -0.940).
 */
using UnityEngine;
using Xunit;

public class AmbientTests : Scene
{
    [Fact]
    public void The_villagers_hold_their_poses_and_tourne_spins_200_degrees_a_second()
    {
        var irma = Place("Irma").AddComponent<Animator>();
        irma.gameObject.AddComponent<irmaBehaviour>();
        var bard = Place("Bard").AddComponent<Animator>();
        bard.gameObject.AddComponent<playingLuth>();
        var shirley = Place("Shirley").AddComponent<Animator>();
        shirley.gameObject.AddComponent<Shirley>();
        var spinner = Place("Crystal").AddComponent<tourne>();
        Host.Run(1, Step);
        irma.SetBool("Sitting", false);
        bard.SetBool("Strumming", false);
        Host.Run(7, Step);

        Assert.True(irma.GetBool("Sitting"));
        Assert.True(bard.GetBool("Strumming"));
        Assert.True(shirley.GetBool("Relax"));
        Near(new Vector3(-0.342f, 0, -0.940f), spinner.transform.forward);
    }
}
