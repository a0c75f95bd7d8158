using UnityEngine;

public class followBall : MonoBehaviour
{
		private GameObject ball;
				private SmoothFollow sf;

		// Use this for initialization
		void Start ()
		{
				sf = this.GetComponent<SmoothFollow> ();
		}

		// Update is called once per frame
		void Update ()
		{
				// Searches by name every frame until the ball is spawned.
				if (ball == null) {
						ball = GameObject.Find ("ball(Clone)");
				}

				if (ball == null) {
						return;
				}
           
		   		// Assigns only when the camera has no target, so targets set elsewhere are kept.
		   		if (sf.target == null) {
						sf.target = ball.transform;
				}
		}
}
