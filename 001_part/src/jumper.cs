using System;
using UnityEngine;

[Serializable]
public class jumper : MonoBehaviour
{
	public float jumpPower;

	/// <summary>
	/// Gives any rigidbody entering the trigger one upward impulse of jumpPower.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		Vector3 vector = default(Vector3);
		vector = new Vector3((float)0, 1, (float)0);
		((Rigidbody)col.GetComponent(typeof(Rigidbody))).AddForce(vector * this.jumpPower, ForceMode.Impulse);
	}

	public void Main()
	{
	}
}
