using System;
using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow C#")]
	
public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	/// <summary>
	/// Indexed by SetTarget(int, float, float).
	/// </summary>
	public Transform[] targets;

	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
		
	/// <summary>
	/// Used as lerp rate times deltaTime, so higher values follow faster. At 2 and 60 fps, each
	/// frame closes about 3.3% of the remaining gap.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
		
	void LateUpdate() {
		// Early out if we don't have a target
		if (!target) return;
			
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
			
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
			
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Offsets behind the damped yaw, not behind the target's current facing.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
		// Always look at the target
		transform.LookAt (target);
	}

	public void InstantLookAt(Transform t)
	{
		target = t;

		float hD = heightDamping;
		float rD = rotationDamping;

		// 500 × deltaTime reaches 1 once deltaTime is 0.002 s or more, and both lerps clamp at 1,
		// so the camera snaps in one call.
		heightDamping = rotationDamping = 500f;

		LateUpdate ();

		// Restores the damping values so later frames ease normally again.
		heightDamping = hD;
		rotationDamping = rD;
	}

	public void SetTarget(Transform t)
	{
		target = t;
	}

	public void SetTarget(int i, float d, float h)
	{
		// An out-of-range index is ignored and leaves everything unchanged.
		if (i < targets.Length && i >= 0 ) {
			distance = d;
			height = h;
			// Snaps only when there was no target, so the first view does not sweep in from the
			// camera's old place.
			if (target == null)
				InstantLookAt (targets [i]);

			target = targets [i];
		}
	}

	public void SetTarget(Transform t, float d, float h)
	{
		target = t;
		distance = d;
		height = h;
	}
}
