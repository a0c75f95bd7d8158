/*
 * Scrolls the renderer's main texture horizontally, taking the offset from total elapsed time
 * times m_SpeedU each frame.
 */
using UnityEngine;

public class FFCloudFlow : MonoBehaviour {

    public float m_SpeedU= 0.1f;

    // Update is called once per frame
    void Update() {
        float timeU = Time.time * m_SpeedU;
        if (GetComponent<Renderer>()) {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(timeU, 0);
        }
       
    }
}
