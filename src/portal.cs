/*
 * Teleports a body entering the trigger to a randomly chosen object tagged portalexit, then
 * launches it along that exit's forward axis.
 */
using System;
using UnityEngine;

[Serializable]
public class portal : MonoBehaviour
{
	public float portalSpeed;

	public void OnTriggerEnter(Collider col)
	{
		Rigidbody rigidbody = col.GetComponent<Rigidbody>();
		GameObject[] exits = GameObject.FindGameObjectsWithTag("portalexit");
		if (exits.Length > 0)
		{
			// The integer overload excludes the upper bound, so the index falls within 0 to
			// exits.Length - 1.
			int exit = UnityEngine.Random.Range(0, exits.Length);
			Vector3 position = exits[exit].transform.position;
			Vector3 forward = exits[exit].transform.forward;
			// Clearing the velocity first makes the exit speed depend only on portalSpeed.
			rigidbody.velocity = Vector3.zero;
			col.transform.position = position + new Vector3(0f, 0.2f, 0f);
			rigidbody.AddForce(forward * this.portalSpeed, ForceMode.Impulse);
		}
	}

	public void Main()
	{
	}
}
