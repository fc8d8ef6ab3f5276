using UnityEngine;

public class HudCameraScript : MonoBehaviour
{
    [System.Serializable]
    public class Level
    {
        public Transform[] checkPoints;
        public Transform EndPoint;
    }

    public static HudCameraScript instance;
    // Seconds left in the run.
    public float mytime;
    // Level N is levels[N - 1].
    public Level[] levels;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        levels[PlayerPrefs.GetInt("Level") - 1].checkPoints[0].gameObject.SetActive(true);
    }

    void Update()
    {
        mytime -= Time.deltaTime;
        if (mytime <= 0)
        {
            EndRun("TimeUp");
        }
    }

    public void LevelComplete()
    {
        EndRun("LevelComplete");
    }

    // Each whole second left earns 10, so running out of time earns nothing.
    void EndRun(string result)
    {
        int seconds = mytime > 0 ? (int)mytime : 0;
        PlayerPrefs.SetInt("Time", seconds);
        PlayerPrefs.SetInt("Earning", seconds * 10);
        PlayerPrefs.SetString("GameOver", result);
        Application.LoadLevel("Game Over");
    }
}
