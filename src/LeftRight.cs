/*
 * Provides a left/right input of -1, 0 or 1 from two square touch buttons sized as a fraction of
 * screen width.
 */
using System;
using UnityEngine;

public class LeftRight : MonoBehaviour
{
	public float x;

	public float y;

	public float width;

	public Texture2D left;

	public Texture2D right;

	private float xC;

	private float yC;

	public float widthC;

	public float input;

	private Rect rLeft;

	private Rect rRight;

	private void Start()
	{
		this.widthC = Screen.width * this.width;
		this.xC = Screen.width * this.x;
		// yC cancels out, so both rects sit one button width above the bottom edge. For example,
		// width 0.1 on a 1000-wide screen gives 100-pixel squares at y 100, with the right one
		// starting 200 pixels after xC.
		this.yC = Screen.height - this.widthC * 2f;
		this.rLeft = new Rect(this.xC, Screen.height - (this.yC + this.widthC), this.widthC, this.widthC);
		this.rRight = new Rect(this.xC + this.widthC * 2f, Screen.height - (this.yC + this.widthC), this.widthC, this.widthC);
	}

	private void Update()
	{
		// Input resets every frame and nothing registers while time is paused; when several
		// touches hit, the last one checked decides.
		this.input = 0f;
		if (Time.timeScale != 0f)
		{
			foreach (Touch touch in Input.touches)
			{
				if (this.Contains(touch.position, this.rLeft))
				{
					this.input = -1f;
				}
				else if (this.Contains(touch.position, this.rRight))
				{
					this.input = 1f;
				}
			}
		}
	}

	private bool Contains(Vector2 v, Rect r)
	{
		return v.x > r.x && v.x < r.x + r.width && v.y > r.y && v.y < r.y + r.height;
	}

	private void OnGUI()
	{
		if (Time.timeScale != 0f && DGameManager.instance != null)
		{
			if (!DGameManager.instance.playing)
			{
				return;
			}
		}
	}
}
