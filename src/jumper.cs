/*
 * Launches a body upward with an impulse of jumpPower when it enters the trigger; the body must
 * have a Rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
public class jumper : MonoBehaviour
{
	public float jumpPower;

	public void OnTriggerEnter(Collider col)
	{
		col.GetComponent<Rigidbody>().AddForce(Vector3.up * this.jumpPower, ForceMode.Impulse);
	}

	public void Main()
	{
	}
}
