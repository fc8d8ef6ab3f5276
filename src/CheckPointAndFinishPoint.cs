/*
 * Counts checkpoint triggers for the level saved under "Level" and adds 25 seconds to the HUD
 * timer for each one. It reveals the next checkpoint, or the end point after the last, and sends
 * end-point and game-over triggers to level completion or the crash result scene.
 */
using UnityEngine;

public class CheckPointAndFinishPoint : MonoBehaviour
{
    
    public GameObject gameover;
    int levelPrefs, count;
  

    // Use this for initialization
    void Start ()
    {
        levelPrefs = PlayerPrefs.GetInt("Level");
        
  
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint")
        {
            other.gameObject.SetActive(false);
            count++;

            HudCameraScript.instance.mytime += 25f;

            // count is the number of checkpoints passed, so it indexes the next one; with 3
            // checkpoints, the third hit makes count 3 and shows the end point instead.
            if (count == HudCameraScript.instance.levels[levelPrefs - 1].checkPoints.Length)
            {
                HudCameraScript.instance.levels[levelPrefs - 1].EndPoint.gameObject.SetActive(true);
            }
            else
            {
                HudCameraScript.instance.levels[levelPrefs - 1].checkPoints[count].gameObject.SetActive(true);
            }
        }
        if (other.gameObject.tag == "EndPoint")
        {
            HudCameraScript.instance.LevelComplete();
        }

        if (other.gameObject.tag == "GameOver")
        {
            // These values tell the result scene to show the crash panel with zero earnings and
            // zero time.
            PlayerPrefs.SetInt("Earning", 0);
            PlayerPrefs.SetInt("Time", 0);
            PlayerPrefs.SetString("GameOver", "Crash");
            Application.LoadLevel("Game Over");
        }
    }
}
