/*
 * Runs the environment-choice menu. A chosen number is saved under "enivronment" and the loading
 * object is shown. After a one-second coroutine delay the selection objects are hidden and either
 * the day or the night objects are shown. Back follows the same delayed hide but shows vss and vsp
 * instead.
 */
using UnityEngine;
using System.Collections;

public class EnvironmentSelection : MonoBehaviour 
{
    public static EnvironmentSelection instance;
    public int environment;
    public GameObject loading;


    public GameObject DayLS;
    public GameObject DayLSP;
    public GameObject NightLS;
    public GameObject NightLSP;

    public GameObject Enivronmentalselectionscript;
    public GameObject Enivronmentalselectionpanel;
    public GameObject vss;
    public GameObject vsp;

    public int levelNum;

    public void loadscene(int scenenumber)
	{
        levelNum = scenenumber;
        PlayerPrefs.SetInt("enivronment", levelNum);
        loading.SetActive(true);

        
            // Only 1 (day) and 2 (night) start a transition; for any other number the value is
            // still saved and loading stays active.
            if (levelNum == 1)
            {
                StartCoroutine(waitforday());

            }

            else if (levelNum == 2)
            {
                StartCoroutine(waitfornight());
            }
   
    }

    IEnumerator waitfornight()
    {
        // The one-second wait keeps the loading object visible before the panels switch.
        yield return new WaitForSeconds(1);
        loading.SetActive(false);

        Enivronmentalselectionscript.SetActive(false);
        Enivronmentalselectionpanel.SetActive(false);

        NightLS.SetActive(true);
        NightLSP.SetActive(true);


    }

    IEnumerator waitforday()
    {
        yield return new WaitForSeconds(1);
        loading.SetActive(false);

        Enivronmentalselectionscript.SetActive(false);
        Enivronmentalselectionpanel.SetActive(false);

        DayLS.SetActive(true);
        DayLSP.SetActive(true);

    }

    public void back()
    {
        // back does not show loading itself, but the coroutine still turns it off after the delay.
        StartCoroutine(waitforback());
    }

    IEnumerator waitforback()
    {
        yield return new WaitForSeconds(1);
        loading.SetActive(false);

        Enivronmentalselectionscript.SetActive(false);
        Enivronmentalselectionpanel.SetActive(false);

        vss.SetActive(true);
        vsp.SetActive(true);
      
    }
}
