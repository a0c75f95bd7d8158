/*
 * Draws the named icon at this object's position in the editor scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class gizmoscript : MonoBehaviour
{
	public string gizmoname;

	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(base.transform.position, this.gizmoname);
	}

	public void Main()
	{
	}
}
