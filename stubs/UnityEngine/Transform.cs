// Stand-in for Unity's Transform: a parent hierarchy with local and world position and rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 p = this.position;
				Quaternion r = this.rotation;
				this.SetParentRaw(value);
				this.position = p;
				this.rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Scale is not applied here, whereas in Unity the parent's scale multiplies the local
			// offset.
			get { return this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition; }
			set { this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position); }
		}

		public Quaternion rotation
		{
			get { return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation; }
			set { this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			this.localRotation = this.localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - this.position;
			if (d.magnitude > 0f)
			{
				this.rotation = Quaternion.LookRotation(d);
			}
		}
	}
}
