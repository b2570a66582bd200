/*
 * Shows a large GUIText message that drifts right and fades each frame. flagStartScale sets the
 * text and starts the fade; flagStopScale hides the text and stops the fade.
 */
using System;

using UnityEngine;

[Serializable]
public class scaleCounter2D : MonoBehaviour
{
	public bool flagStartScaleDown;

	public float curScale;

	public float scaleFactor;

	public scaleCounter2D()
	{
		curScale = 250;
		scaleFactor = 0.006f;
	}

	public virtual void Update()
	{
		if (flagStartScaleDown)
		{
			if (curScale > 0)
			{
				Vector3 position = transform.position;
				position.x += scaleFactor;
				transform.position = position;
				Color color = guiText.material.color;
				// Alpha falls by 0.012 per frame, so from 1 the text is clear after about 84
				// frames, having moved about 0.5 to the right.
				color.a -= scaleFactor * 2;
				guiText.material.color = color;
			}
		}
	}

	public virtual void flagStartScale(string curText)
	{
		guiText.text = curText;
		guiText.fontSize = 250;
		Vector3 position = transform.position;
		position.y = 0.5f;
		position.x = 0.6f;
		transform.position = position;
		Color color = guiText.material.color;
		color.a = 1;
		guiText.material.color = color;
		flagStartScaleDown = true;
		// This message is smaller, starts further left and begins at alpha 2, so it stays visible
		// about twice as long.
		if ("YOU ROCK!" == curText)
		{
			guiText.fontSize = 70;
			position.x = 0.2f;
			transform.position = position;
			color.a = 2;
			guiText.material.color = color;
		}
	}

	public virtual void flagStopScale()
	{
		Vector3 position = transform.position;
		position.y = -30;
		transform.position = position;
		flagStartScaleDown = false;
	}

	public virtual void Main()
	{
	}
}
