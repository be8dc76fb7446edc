/*
 * Plays the ending cutscene. ChangeTheCamera hides Oui and the UI, switches to cam2, disables the
 * player's Move and starts the zoom. Update then eases cam2's field of view from 100 toward 30.
 * Within 1 degree of 30, it shows the thanks text and counts down 10 s. It then restores the
 * player camera and control, hides the UI and leaves a second line in the text box. timer and the
 * field of view are not reset afterward.
 */
using UnityEngine;
using UnityEngine.UI;

public class finalScene : MonoBehaviour
{
    private float zoom = 30;
    private float normal = 100;
    private float timer = 10;
    private float smooth = 3;

    public Camera cam2;
    public Camera camplayer;
    public GameObject UiObject;
    public GameObject TextBox;
    public GameObject Oui;
    public GameObject player;
    bool zoomed;
    


    // Start is called before the first frame update
    void Start()
    {
        cam2.fieldOfView = normal;
        cam2.enabled = false;
    }

    public void ChangeTheCamera()
    {
        Oui.SetActive(false);
        UiObject.SetActive(false);//Disparition du UI pour l'enten-interface utilisateur
        camplayer.enabled = false;
        cam2.enabled = true;
        zoomed = true;
        player.GetComponent<Move>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (zoomed == true)
        {
            // Lerp with t = deltaTime × 3 closes about 5% of the gap per frame at 60 fps. A
            // 70-degree gap drops below 1 after about 83 frames, roughly 1.4 s.
            cam2.fieldOfView = Mathf.Lerp(cam2.fieldOfView, zoom, Time.deltaTime * smooth);
            // Lerp toward a target only approaches it, so the test uses zoom + 1 instead of
            // equality.
            if (cam2.fieldOfView < zoom+1)
            {
                UiObject.SetActive(true);
                TextBox.GetComponent<Text>().text = "Mes remerciements.";
                timer -= Time.deltaTime;
                if (timer < 0)
                {
                   
                    camplayer.enabled = true;
                    cam2.enabled = false;
                    player.GetComponent<Move>().enabled = true;
                    UiObject.SetActive(false);
                    zoomed = false;
                    TextBox.GetComponent<Text>().text = "Ah tu voulais une vraie récompense ? Bah, le fun procuré par la victoire est suffisant non ?";
                }
            }

        }

    }
}
