using UnityEngine;

public class SplashInit : MonoBehaviour
{
    public int mainMenuIndex;
    public float delay = 0.2f;

    void Start()
    {
        // Waits delay seconds, then asks the shared Loading_Manager to load the main menu as a
        // non-game scene.
        Invoke("autoLoad", delay);
    }

    void autoLoad()
    {
        Loading_Manager.Instance.Load_Level(mainMenuIndex, 0.5f, false);
    }
}
