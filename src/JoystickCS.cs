/*
 * Turns touches into a stick value from -1 to 1 in position. In thumb-stick mode the GUITexture is
 * dragged within a box; in touch-pad mode the drag is measured from where the finger went down.
 * Start scales and places the texture and precomputes the box; Update claims a finger, tracks it,
 * then applies the dead zone. All instances share a static list, so a finger claimed by one is
 * released by the others through LatchedFinger.
 */
using System;
using UnityEngine;

public class JoystickCS : MonoBehaviour
{
	public class Boundary
	{
		public Vector2 min = Vector2.zero;

		public Vector2 max = Vector2.zero;
	}

	public Vector2 deadZone = Vector2.zero;

	public bool normalize;

	public Vector2 position = Vector2.zero;

	public int tapCount;

	public bool touchPad;

	public Rect touchZone;

	public bool useY;

	private int lastFingerId = -1;

	private float tapTimeWindow;

	private float fingerDownTime;

	private Vector2 fingerDownPos;

	private float firstDeltaTime = 0.5f;

	private GUITexture gui;

	private Rect defaultRect;

	private Vector2 guiTouchOffset;

	private Vector2 guiCenter;

	private JoystickCS.Boundary guiBoundary = new JoystickCS.Boundary();

	/// <summary>
	/// The first Update fills this list and all instances share it; Disable clears the flag so the
	/// list is rebuilt.
	/// </summary>
	private static JoystickCS[] joysticks = null;

	private static bool enumeratedJoysticks;

	private static float tapTimeDelta;

	private void Start()
	{
		this.gui = base.GetComponent<GUITexture>();
		Rect pixelInset = this.gui.pixelInset;
		// Inset sizes are scaled by Screen.width/1000, so a 64-pixel stick becomes about 123
		// pixels on a 1920-wide screen.
		pixelInset.width = pixelInset.width * Screen.width * 0.001f;
		pixelInset.height = pixelInset.height * Screen.width * 0.001f;
		this.gui.pixelInset = pixelInset;
		this.defaultRect = pixelInset;
		// The transform's x and y are read as screen fractions and folded into the pixel rect,
		// then zeroed so that only pixelInset places the texture.
		this.defaultRect.x += base.transform.position.x * Screen.width;
		this.defaultRect.y += base.transform.position.y * Screen.height;
		Vector3 position = base.transform.position;
		position.x = 0f;
		position.y = 0f;
		base.transform.position = position;
		if (this.touchPad)
		{
			if (this.gui.texture)
			{
				this.touchZone = this.defaultRect;
			}
		}
		else
		{
			this.guiTouchOffset.x = this.defaultRect.width * 0.5f;
			this.guiTouchOffset.y = this.defaultRect.height * 0.5f;
			this.guiCenter.x = this.defaultRect.x + this.guiTouchOffset.x;
			this.guiCenter.y = this.defaultRect.y + this.guiTouchOffset.y;
			// The inset may move half its size either side of its rest spot, and the position
			// formula in Update maps that range to -1..1.
			this.guiBoundary.min.x = this.defaultRect.x - this.guiTouchOffset.x;
			this.guiBoundary.max.x = this.defaultRect.x + this.guiTouchOffset.x;
			this.guiBoundary.min.y = this.defaultRect.y - this.guiTouchOffset.y;
			this.guiBoundary.max.y = this.defaultRect.y + this.guiTouchOffset.y;
		}
	}

	private void Disable()
	{
		base.gameObject.SetActive(false);
		// Clearing the flag makes the remaining joysticks re-enumerate, so the inactive one drops
		// out of the list.
		JoystickCS.enumeratedJoysticks = false;
	}

	private void ResetJoystick()
	{
		this.gui.pixelInset = this.defaultRect;
		this.lastFingerId = -1;
		this.position = Vector2.zero;
		this.fingerDownPos = Vector2.zero;
		if (this.touchPad)
		{
			Color color = this.gui.color;
			color.a = 0.75f;
			this.gui.color = color;
		}
	}

	private bool IsFingerDown()
	{
		return this.lastFingerId != -1;
	}

	private void LatchedFinger(int fingerId)
	{
		// Another joystick has just claimed this finger, so this one lets it go.
		if (this.lastFingerId == fingerId)
		{
			this.ResetJoystick();
		}
	}

	private void Update()
	{
		if (!JoystickCS.enumeratedJoysticks)
		{
			JoystickCS.joysticks = (JoystickCS[])UnityEngine.Object.FindObjectsOfType(typeof(JoystickCS));
			JoystickCS.enumeratedJoysticks = true;
		}
		int touchCount = Input.touchCount;
		if (this.tapTimeWindow > 0f)
		{
			this.tapTimeWindow -= Time.deltaTime;
		}
		else
		{
			this.tapCount = 0;
		}
		if (touchCount == 0)
		{
			this.ResetJoystick();
		}
		else
		{
			for (int i = 0; i < touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// Subtracting half the size centres the dragged inset on the finger.
				Vector2 guiTouchPos = touch.position - this.guiTouchOffset;
				bool touched = false;
				if (this.touchPad)
				{
					if (this.touchZone.Contains(touch.position))
					{
						touched = true;
					}
				}
				else if (this.gui.HitTest(touch.position))
				{
					touched = true;
				}
				// A new finger touching this control claims it; the touch pad also dims and
				// records where and when the finger went down.
				if (touched && (this.lastFingerId == -1 || this.lastFingerId != touch.fingerId))
				{
					if (this.touchPad)
					{
						Color color = this.gui.color;
						color.a = 0.15f;
						this.gui.color = color;
						this.lastFingerId = touch.fingerId;
						this.fingerDownPos = touch.position;
						this.fingerDownTime = Time.time;
					}
					this.lastFingerId = touch.fingerId;
					if (this.tapTimeWindow > 0f)
					{
						this.tapCount++;
					}
					else
					{
						this.tapCount = 1;
						this.tapTimeWindow = JoystickCS.tapTimeDelta;
					}
					foreach (JoystickCS joystickCS in JoystickCS.joysticks)
					{
						if (joystickCS != this)
						{
							joystickCS.LatchedFinger(touch.fingerId);
						}
					}
				}
				if (this.lastFingerId == touch.fingerId)
				{
					if (touch.tapCount > this.tapCount)
					{
						this.tapCount = touch.tapCount;
					}
					if (this.touchPad)
					{
						// Drag is measured against half the zone, so a 100-pixel move in a
						// 400-wide zone gives 0.5, clamped to -1..1.
						this.position.x = Mathf.Clamp((touch.position.x - this.fingerDownPos.x) / (this.touchZone.width / 2f), -1f, 1f);
						if (this.useY)
						{
							this.position.y = Mathf.Clamp((touch.position.y - this.fingerDownPos.y) / (this.touchZone.height / 2f), -1f, 1f);
						}
					}
					else
					{
						Rect pixelInset = this.gui.pixelInset;
						pixelInset.x = Mathf.Clamp(guiTouchPos.x, this.guiBoundary.min.x, this.guiBoundary.max.x);
						if (this.useY)
						{
							pixelInset.y = Mathf.Clamp(guiTouchPos.y, this.guiBoundary.min.y, this.guiBoundary.max.y);
						}
						this.gui.pixelInset = pixelInset;
					}
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						this.ResetJoystick();
					}
				}
			}
		}
		if (!this.touchPad)
		{
			// This is the inset's offset from its rest spot divided by half its size: with a
			// half-width of 50, a 25-pixel move right gives 0.5.
			this.position.x = (this.gui.pixelInset.x + this.guiTouchOffset.x - this.guiCenter.x) / this.guiTouchOffset.x;
			if (this.useY)
			{
				this.position.y = (this.gui.pixelInset.y + this.guiTouchOffset.y - this.guiCenter.y) / this.guiTouchOffset.y;
			}
		}
		float absoluteX = Mathf.Abs(this.position.x);
		float absoluteY = Mathf.Abs(this.position.y);
		// Values inside the dead zone become 0. With normalize on, the rest is rescaled: with a
		// dead zone of 0.2, an input of 0.6 gives (0.6-0.2)/0.8 = 0.5.
		if (absoluteX < this.deadZone.x)
		{
			this.position.x = 0f;
		}
		else if (this.normalize)
		{
			this.position.x = Mathf.Sign(this.position.x) * (absoluteX - this.deadZone.x) / (1f - this.deadZone.x);
		}
		if (absoluteY < this.deadZone.y)
		{
			this.position.y = 0f;
		}
		else if (this.normalize)
		{
			this.position.y = Mathf.Sign(this.position.y) * (absoluteY - this.deadZone.y) / (1f - this.deadZone.y);
		}
	}
}
