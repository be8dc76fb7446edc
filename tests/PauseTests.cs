/*
 * Checks the pause component wired to a pause panel, credits and controls. Escape toggles the
 * panel together with Time.timeScale, and PauseMusic toggles AudioListener.pause. showCredits and
 * showControls each swap their own panel with the pause panel, and a second call swaps them back.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Scene
{
    readonly pause menu;
    readonly GameObject panel, credits, controls;

    public PauseTests()
    {
        (panel, credits, controls) = (Place("Pause Menu"), Place("Credits"), Place("Controls"));
        credits.SetActive(false);
        controls.SetActive(false);
        menu = Place("Canvas").AddComponent<pause>();
        (menu.UiObject, menu.Credits, menu.Controls) = (panel, credits, controls);
        // One frame lets the menu set its start state: the panel is created active but reads
        // inactive afterwards.
        Host.Run(1, Step);
    }

    [Fact]
    public void Escape_stops_time_under_the_menu_which_resumes_mutes_swaps_panels_and_quits()
    {
        Assert.False(panel.activeSelf);
        Host.Press(KeyCode.Escape);
        Host.Run(1, Step);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);

        menu.Resume();
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        menu.PauseMusic();
        Assert.True(AudioListener.pause);

        menu.showCredits();
        Assert.True(credits.activeSelf);
        Assert.False(panel.activeSelf);
        menu.showControls();
        Assert.True(controls.activeSelf);
        Assert.False(panel.activeSelf);

        menu.Quit();
        // Host.Run reports 0 once Quit has been called.
        Assert.Equal(0, Host.Run(1, Step));
    }

    [Fact]
    public void A_second_Escape_or_button_press_undoes_the_first()
    {
        Host.Press(KeyCode.Escape);
        Host.Run(1, Step);
        Host.Press(KeyCode.Escape);
        Host.Run(1, Step);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);

        menu.PauseMusic();
        menu.PauseMusic();
        Assert.False(AudioListener.pause);

        menu.showCredits();
        menu.showCredits();
        Assert.False(credits.activeSelf);
        Assert.True(panel.activeSelf);
        // Hiding the panel again means the last assertion holds only if the second showControls
        // call reopens it, not because showCredits left it open.
        panel.SetActive(false);
        menu.showControls();
        menu.showControls();
        Assert.False(controls.activeSelf);
        Assert.True(panel.activeSelf);
    }
}
