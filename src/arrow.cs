/*
 * Shows the aiming arrow only while the ball is fully at rest, not in the hole and with shots
 * left, and otherwise swaps in the invisible material instead of disabling the renderer.
 */
using System;
using UnityEngine;

[Serializable]
public class arrow : MonoBehaviour
{
	public Material matArrow;

	public Material matInvisible;

	public Renderer m_renderer;

	public void Start()
	{
		this.m_renderer = base.GetComponent<Renderer>();
	}

	public void Update()
	{
		if (ballControl.speedX == 0 && ballControl.speedY == 0 && ballControl.speedZ == 0 && !game.isInHole && GolfGameManager.shotsLeft > 0)
		{
			this.m_renderer.material = this.matArrow;
		}
		else
		{
			this.m_renderer.material = this.matInvisible;
		}
	}

	public void Main()
	{
	}
}
