/*
 * Runs the results screen. On start it adds the last run's "Earning" to the saved total and shows
 * time and earnings, then picks a panel from the "GameOver" string. Time up and crash play the
 * crash clip with an interstitial, while level complete plays its own clip and may unlock a level
 * or offer a rate dialog. Restart, main menu and next each show loading and load a scene after a
 * two-second coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FinalGameOver : MonoBehaviour {

    public GameObject crash, timeUp, levelComplete,loading,earningTxt,totalEarningTxt,timeTxt;
    public GameObject dialog;
    public int totalEarning;
    public AudioClip levelCompleteClip,CrashClip;

    void Awake()
    {

        AdsController.instance.ShowBannerTL();
    }
    // Use this for initialization
    void Start()
    {

      
        // With a saved total of 500 and an Earning of 120, the value 620 is shown and stored.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        timeTxt.transform.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("Time") + " Sec";
        earningTxt.transform.GetComponent<Text>().text = " $ " + PlayerPrefs.GetInt("Earning");
        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            AdsController.instance.ShowIntertestial();
            playCrashSound();
            timeUp.SetActive(true);
        }

        if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            AdsController.instance.ShowIntertestial();
            playCrashSound();
            crash.SetActive(true);
        }

        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
            playCompleteSound();

            // Unlocks only when the completed level is the highest unlocked one, so replaying an
            // earlier level unlocks nothing; UnlockedLevel 4 with Level 4 becomes 5.
            if(PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }

            // Every third level (3, 6, 9) shows an interstitial, and the rate dialog appears at
            // most once because RateUs is set to 1 when it opens.
            if (PlayerPrefs.GetInt("Level") % 3 == 0)
            {
                AdsController.instance.ShowIntertestial();
                
                if (PlayerPrefs.GetInt("RateUs") == 0)
                {
                    dialog.SetActive(true);
                    PlayerPrefs.SetInt("RateUs", 1);
                }
            }
                
                levelComplete.SetActive(true);
         
        }
    }

    void playCompleteSound()
    {
        // Needs an AudioSource on this GameObject; PlayOneShot lets the clip overlap other sounds
        // on it.
        gameObject.GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
    }

    void playCrashSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(CrashClip);
    }


    public void Restart()
    {
        AdsController.instance.ShowIntertestial();
        loading.SetActive(true);
        StartCoroutine(WaitRestart());
    }

    IEnumerator WaitRestart()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Scene");
    }

    public void mainMenu()
    {
        // This path hides the banner through AdmobScript and shows a UnityAdsHelper ad instead of
        // the AdsController interstitial.
        AdmobScript.instance.HideBannerView();
        UnityAdsHelper.instance.ShowAd();
        loading.SetActive(true);
        StartCoroutine(WaitMainMenu());
    }

    IEnumerator WaitMainMenu()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Main Menu");
    }

    public void Next()
    {
        // Advances only below level 15, so at level 15 or above this button does nothing.
        if (PlayerPrefs.GetInt("Level") < 15)
        {
            AdsController.instance.ShowIntertestial();
            loading.SetActive(true);
            // The level is stored before the reload so that the reloaded scene reads the new
            // value.
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            StartCoroutine(WaitNext());
        }
    }

    IEnumerator WaitNext()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Scene");
    }

    public void rateuslater()
    {
        dialog.SetActive(false);
    }
    public void rateusnow()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garreto.car.driving.School");
        PlayerPrefs.SetInt("RateUs", 1);
        dialog.SetActive(false);
    }
}
