/*
 * Checks the ending sequence of finalScene. ChangeTheCamera hides the UI and the Oui object, swaps
 * the player camera for the second camera and disables Move. Stepped frames then show the field of
 * view changing, the closing text appearing and, later, control returning with the second line of
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinalSceneTests : Scene
{
    [Fact]
    public void The_final_scene_zooms_in_thanks_the_player_and_gives_control_back_10_s_later()
    {
        var move = Player();
        var ui = Place("UI");
        var text = Place("TextBox").AddComponent<Text>();
        var ending = Place("Ending").AddComponent<finalScene>();
        (ending.cam2, ending.camplayer) = (Place("Camera 2").AddComponent<Camera>(), Place("Player Camera").AddComponent<Camera>());
        (ending.UiObject, ending.TextBox, ending.Oui, ending.player) = (ui, text.gameObject, Place("Oui"), move.gameObject);
        Host.Run(1, Step);
        Assert.False(ending.cam2.enabled);

        ending.ChangeTheCamera();
        Assert.False(ending.Oui.activeSelf);
        Assert.False(ui.activeSelf);
        Assert.False(ending.camplayer.enabled);
        Assert.True(ending.cam2.enabled);
        Assert.False(move.enabled);

        Host.Run(1, Step);
        Assert.Equal(73.75, ending.cam2.fieldOfView, 0.01);
        // With 0.125 s frames the UI is still hidden at frame 9 (1.125 s) and shown at frame 10
        // (1.25 s).
        Host.Run(8, Step);
        Assert.False(ui.activeSelf);
        Host.Run(1, Step);
        Assert.True(ui.activeSelf);
        Assert.Equal("Mes remerciements.", text.text);

        // Frame 89 (11.125 s) still shows the second camera. Frame 90 (11.25 s), 10 s after the
        // text appeared, gives back the player camera and movement.
        Host.Run(79, Step);
        Assert.True(ending.cam2.enabled);
        Host.Run(1, Step);
        Assert.True(ending.camplayer.enabled);
        Assert.False(ending.cam2.enabled);
        Assert.True(move.enabled);
        Assert.False(ui.activeSelf);
        Assert.Equal("Ah tu voulais une vraie récompense ? Bah, le fun procuré par la victoire est suffisant non ?", text.text);
    }
}
