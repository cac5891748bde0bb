/*
 * Sets up a fixed-track race. It turns endless mode off and shows only the motorbike model for the
 * saved car. It instantiates the track prefab for the saved challenge level. OnLevelWasLoaded
 * builds the track and sets wasLoaded, which Start checks. RunAgain destroys the current track and
 * builds it again.
 */
using UnityEngine;

public class FixedRaceSceneManager : MonoBehaviour {

    public static FixedRaceSceneManager self;

    public GameObject[] levels;
    public GameObject[] motos;
    private GameObject currentTrack;
    public bool wasLoaded = false;

    void Awake()
    {
        self = this;
    }

    void Start()
    {
        MotorbikeSimu.self.endlessMode = false;
        if (!wasLoaded)
        {
            ReloadLevel();
        }
    }

    void Update()
    {
    }

    void OnLevelWasLoaded(int level)
    {
        int index = Data.Self.CurrentCar;
        for (int i = 0; i < motos.Length; i++)
        {
            motos[i].SetActive(i == index);
        }
        if (wasLoaded) return;

        ReloadLevel();

        wasLoaded = true;
    }

    /// <summary>
    /// 再来一次
    /// </summary>
    public void RunAgain()
    {
        ReloadLevel();
    }

    private void ReloadLevel()
    {
        if (currentTrack != null)
        {
            Destroy(currentTrack);
        }


        int index = Data.Self.CurrentChallenageLevel;
        // The clamp keeps an out-of-range saved level usable, e.g. level 7 with 5 prefabs loads
        // index 4.
        index = Mathf.Clamp(index, 0, levels.Length - 1);
        currentTrack = (GameObject)Instantiate(levels[index], Vector3.zero, Quaternion.identity);
        currentTrack.SetActive(true);
    }
}
