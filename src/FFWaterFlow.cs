/*
 * Scrolls the renderer's main texture on both axes from total elapsed time; with the defaults, U
 * rises and V falls by 0.1 per second.
 */
using UnityEngine;

public class FFWaterFlow : MonoBehaviour {

    public float m_SpeedU = 0.1f;
    public float m_SpeedV = -0.1f;
	// Update is called once per frame
	void Update () 
	{
		float timeU = Time.time*m_SpeedU;
		float timeV = Time.time*m_SpeedV;
        if (GetComponent<Renderer>()) {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(timeU, timeV);
        }
	}
}
