/*
 * Chooses the background music each frame from distances, in order of priority. Within 30 of
 * pierrus, pierrus music plays. Otherwise, within 80 of mephisto, boss music plays. Otherwise,
 * fight music fades in while saladin is active and within 25, or while any "Archer"-tagged object
 * is active and the player is within 25 of "Archer Area". Failing that, fight music fades out and
 * plain music fades in. Volumes change by a fixed 0.01 per frame, so fade times depend on frame
 * rate. Plain music is only faded, never started or stopped here.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public GameObject player;
    public GameObject saladin;
    public GameObject mephisto;
    public GameObject pierrus;
    public AudioSource plainmusic;
    public AudioSource fightmusic;
    public AudioSource bossmusic;
    public AudioSource pierrusmusic;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each pair of tests uses strict > and <, so at exactly 30 (or 80) neither branch runs and
        // nothing changes that frame.
        if( (player.transform.position - pierrus.transform.position).magnitude > 30)
        {
            if (pierrusmusic.isPlaying)
            {
                pierrusmusic.Stop();
            }
            if( (player.transform.position - mephisto.transform.position).magnitude > 80)
            {
                if (bossmusic.isPlaying)
                {
                    bossmusic.Stop();
                }
                if ((saladin.activeInHierarchy==true && (player.transform.position - saladin.transform.position).magnitude < 25) || (GameObject.FindGameObjectsWithTag("Archer").Length != 0 && (player.transform.position - GameObject.Find("Archer Area").transform.position).magnitude < 25))
                {
                    if (plainmusic.volume > 0)
                    {
                        // At 0.01 per frame, plain music falls from 0.25 to 0 in about 25 frames,
                        // and fight music rises from 0 to 0.5 in about 50.
                        plainmusic.volume = plainmusic.volume - 0.01f;
                    }

                    if (!fightmusic.isPlaying)
                    {
                        fightmusic.Play();
                    }

                    if (fightmusic.volume < 0.5)
                    {
                        fightmusic.volume = fightmusic.volume + 0.01f;
                    }


                }
                else if (saladin.activeInHierarchy == false || (player.transform.position - saladin.transform.position).magnitude > 25 || GameObject.FindGameObjectsWithTag("Archer").Length == 0 || (player.transform.position - GameObject.Find("Archer Area").transform.position).magnitude > 25)
                {
                    if (fightmusic.volume > 0)
                    {
                        fightmusic.volume = fightmusic.volume - 0.01f;
                    }

                    // Stopping only at zero volume lets the fight music fade out instead of
                    // cutting off.
                    if (fightmusic.volume <= 0 && fightmusic.isPlaying)
                    {
                        fightmusic.Stop();
                    }

                    if (plainmusic.volume < 0.25)
                    {
                        plainmusic.volume = plainmusic.volume + 0.01f;
                    }


                }
            }
            else if ((player.transform.position - mephisto.transform.position).magnitude < 80)
            {
                if (plainmusic.volume > 0)
                {
                    plainmusic.volume = plainmusic.volume - 0.01f;
                }
                // In the boss and pierrus zones, fight music stops at once while plain music
                // fades. Boss music is not stopped in the pierrus branch.
                if (fightmusic.isPlaying)
                {
                    fightmusic.Stop();
                }
                if (!bossmusic.isPlaying)
                {
                    bossmusic.Play();
                }
            }
        }

        else if((player.transform.position - pierrus.transform.position).magnitude < 30)
        {
            if (plainmusic.volume > 0)
            {
                plainmusic.volume = plainmusic.volume - 0.01f;
            }
            if (fightmusic.isPlaying)
            {
                fightmusic.Stop();
            }
            if (!pierrusmusic.isPlaying)
            {
                pierrusmusic.Play();
            }
        }
    }
}
