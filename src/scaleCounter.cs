/*
 * Moves a display object on and off screen: hide sends it down to y -30, and show returns it to
 * the stored posY.
 */
using System;

using UnityEngine;

[Serializable]
public class scaleCounter : MonoBehaviour
{
	public bool flagStartScaleDown;

	public float curScale;

	public float scaleFactor;

	public float textMustStopHereX;

	/// <summary>
	/// show restores this y, so it must hold the visible height before show is called.
	/// </summary>
	public float posY;

	public scaleCounter()
	{
		curScale = 0.3f;
		scaleFactor = 0.004f;
		textMustStopHereX = 90;
	}

	public virtual void hide()
	{
		Vector3 position = transform.position;
		position.y = -30;
		transform.position = position;
	}

	public virtual void show()
	{
		Vector3 position = transform.position;
		position.y = posY;
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
