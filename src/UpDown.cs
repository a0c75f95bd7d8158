/*
 * Builds two square touch zones from screen-fraction settings. Each frame it sets input to 1 for a
 * touch in the upper zone, -1 for the lower zone, and 0 otherwise, and ignores touches while time
 * is paused.
 */
using UnityEngine;

public class UpDown : MonoBehaviour
{
		
		public float x;
		public float y;
		public float width;
		public Texture2D up, down;
		
		float xC;
		float yC;
		public float widthC;
		public float input;
		
		Rect rUp;
		Rect rDown;

		// Use this for initialization
		void Start ()
		{		
				widthC = Screen.width * width;
				xC = Screen.width * x;
				yC = Screen.height - widthC * 3;
				
				// With screen height H and width w, yC = H - 3w, so the up zone starts at y = 2w
				// and the down zone at y = 0, leaving a one-width gap. Touch y grows upward from
				// the screen bottom.
				rUp = new Rect (xC, Screen.height - (yC + widthC), widthC, widthC);
				rDown = new Rect (xC, Screen.height - (yC + widthC * 3), widthC, widthC);
		}
		
		// Update is called once per frame
		void Update ()
		{
				input = 0;
				
				if (Time.timeScale != 0) {
						// Later touches override earlier ones, so the last touch inside a zone
						// decides the input.
						foreach (Touch touch in Input.touches) {				
								if (Contains (touch.position, rUp)) {
										
										input = 1;
								} else if (Contains (touch.position, rDown)) {
										
										input = -1;
								}
						}
				}
		}
		
		bool Contains (Vector2 v, Rect r)
		{
				// Strict comparisons leave the zone edges outside.
				return v.x > r.x && v.x < r.x + r.width && v.y > r.y && v.y < r.y + r.height;
		}
		
		void OnGUI ()
		{
				if (Time.timeScale != 0) {
				}
		}	
		
}
