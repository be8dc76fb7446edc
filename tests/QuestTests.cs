/*
 * Follows the quest from item pickups to the ascension. Each Questcounter raises the shared
 * counter text and hides itself when the Player-tagged collider touches it. The fourth pickup
 * switches from the player camera to camera 1 and activates tp, after which the Ascension under tp
 * rises, hands the view back and moves the player when touched.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : Scene
{
    [Fact]
    public void Four_items_switch_to_the_ascension_which_rises_hands_the_view_back_and_lifts_the_player()
    {
        var player = Place("Player", 0, 1, 0, "Player").AddComponent<CapsuleCollider>();
        var counter = Place("Counter").AddComponent<Text>();
        counter.text = "0";
        var camplayer = Place("Player Camera").AddComponent<Camera>();
        var cam1 = Place("Camera 1").AddComponent<Camera>();
        var tp = Place("tp");
        tp.SetActive(false);
        var ascension = Place("Ascension", 0, 0, 0).AddComponent<Ascension>();
        ascension.transform.SetParent(tp.transform);
        (ascension.camplayer, ascension.cam1, ascension.player) = (camplayer, cam1, player.gameObject);

        // Places one item sharing the counter and cameras, then runs one frame before returning
        // it.
        Questcounter Item()
        {
            var item = Place("Item").AddComponent<Questcounter>();
            (item.counterText, item.camplayer, item.cam1, item.tp) = (counter.gameObject, camplayer, cam1, tp);
            Host.Run(1, Step);
            return item;
        }
        var items = new[] { Item(), Item(), Item() };
        for (var found = 1; found <= 4; found++)
        {
            // The fourth item is created only after three pickups, so it starts with the counter
            // already reading 3.
            var item = found < 4 ? items[found - 1] : Item();
            item.gameObject.SendMessage("OnTriggerEnter", Place("Rock").AddComponent<Collider>());
            Assert.True(item.gameObject.activeSelf);
            Assert.Equal((found - 1).ToString(), counter.text);

            item.gameObject.SendMessage("OnTriggerEnter", player);
            Assert.False(item.gameObject.activeSelf);
            Assert.Equal(found.ToString(), counter.text);
            Assert.Equal(found == 4, cam1.enabled);
            Assert.Equal(found != 4, camplayer.enabled);
            Assert.Equal(found == 4, tp.activeSelf);
        }

        // Sixteen frames are 2 s, and the ascension rises from y 0 to y 2, one unit per second.
        Host.Run(16, Step);
        Near(new Vector3(0, 2, 0), ascension.transform.position);
        Host.Run(199, Step);
        Assert.True(cam1.enabled);
        // The view comes back at frame 216, 27 s after the fourth pickup, and not at frame 215.
        Host.Run(1, Step);
        Assert.True(camplayer.enabled);
        Assert.False(cam1.enabled);

        ascension.gameObject.SendMessage("OnTriggerEnter", player);
        Near(new Vector3(-7, 54, -290), player.transform.position);
    }
}
