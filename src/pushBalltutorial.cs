/*
 * Runs a looping tutorial demo: the restart and attempts prompts appear, a hand presses an
 * on-screen button, the ball is pushed along x, tap-to-continue is offered, then the screen fades
 * and the ball goes back to its start. The other scene objects are driven only through SendMessage
 * names such as show and hide. Start must run first, because the reset reads the x it records.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class pushBalltutorial : MonoBehaviour
{
	private float power;

	private bool flagStartRoll;

	private bool flagCalledRollOnce;

	private float ballStartPosX;

	public GameObject restart;

	public GameObject attempts;

	public GameObject button;

	public GameObject hand;

	public GameObject guiTextureForMouseDown;

	public GameObject tapToContinue;

	public Texture2D buttonTexture;

	public Texture2D buttonTexturePressed;

	public GameObject fadeOut;

	public pushBalltutorial()
	{
		power = 300f;
	}

	public virtual IEnumerator Start()
	{
		// Recorded once; each pass of timeLine returns the ball to this x.
		ballStartPosX = transform.position.x;
		yield return new WaitForSeconds(1);
		StartCoroutine_Auto(timeLine());
	}

	public virtual void FixedUpdate()
	{

	}

	/// <summary>
	/// Never ends; one pass takes about 2+2+0.7+9+2+2+3 = 20.7 seconds plus one frame. Helper
	/// coroutines run alongside it and are not awaited.
	/// </summary>
	public virtual IEnumerator timeLine()
	{
		while (true)
		{
			StartCoroutine_Auto(showRestart());
			yield return new WaitForSeconds(2);
			StartCoroutine_Auto(showAttempts());
			yield return new WaitForSeconds(2);
			showButton();
			StartCoroutine_Auto(showHand());
			// showHand presses the button about 0.6 s in (0.5 s move, 0.1 s press), so the ball
			// starts rolling while the button looks pressed.
			yield return new WaitForSeconds(0.7f);
			StartCoroutine_Auto(moveBall());
			yield return new WaitForSeconds(9);
			tapToContinue.SendMessage("show");
			guiTextureForMouseDown.SendMessage("setReactOrNot", true);
			yield return new WaitForSeconds(2);
			fadeOut.SendMessage("show");
			fadeOut.SendMessage("fadeInTutorial");
			yield return new WaitForSeconds(2);
			// Clearing both velocities and sleeping for one frame drops leftover motion before the
			// ball is moved. Only x is restored; y and z stay where the ball ended.
			rigidbody.velocity = new Vector3(0, 0, 0);
			rigidbody.angularVelocity = new Vector3(0, 0, 0);
			rigidbody.Sleep();
			yield return null;
			rigidbody.WakeUp();
			Vector3 position = transform.position;
			position.x = ballStartPosX;
			transform.position = position;
			yield return new WaitForSeconds(3);
			fadeOut.SendMessage("hide");
		}
	}
		
	public virtual IEnumerator moveBall()
	{
		// Adds 300 units of force along x each physics step until x-velocity reaches 23; while the
		// ball stays slower, the loop keeps pushing.
		while (rigidbody.velocity.x < 23)
		{
			rigidbody.AddForce(new Vector3(power, 0, 0));
			yield return new WaitForFixedUpdate();
		}
	}

	public virtual IEnumerator showRestart()
	{
		restart.SendMessage("show");
		yield return new WaitForSeconds(1.8f);
		restart.SendMessage("hide");
	}

	public virtual IEnumerator showAttempts()
	{
		attempts.SendMessage("show");
		yield return new WaitForSeconds(1.8f);
		attempts.SendMessage("hide");
	}

	public virtual void showButton()
	{
		button.guiTexture.texture = buttonTexture;
		button.SendMessage("show");
	}

	public virtual IEnumerator showHand()
	{
		hand.SendMessage("show");
		float i = 0;
		float rate = 2.0f;
		Vector3 startPos = hand.transform.position;
		Vector3 endPos = new Vector3(0.6f, 0.3f, 3);
		// i grows by deltaTime*rate, so rate 2 makes this move take about 0.5 s and rate 10 about
		// 0.1 s. Lerp clamps i past 1, so the hand ends exactly on endPos.
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			hand.transform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		i = 0;
		rate = 10.0f;
		startPos = hand.transform.position;
		endPos = new Vector3(0.6f, 0.25f, 3);
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			hand.transform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		// The pressed texture shows for one second, between moving down 0.05 and moving back up.
		button.guiTexture.texture = buttonTexturePressed;
		yield return new WaitForSeconds(1);
		i = 0;
		rate = 10.0f;
		startPos = hand.transform.position;
		endPos = new Vector3(0.6f, 0.3f, 3);
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			hand.transform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		button.guiTexture.texture = buttonTexture;
		yield return new WaitForSeconds(0.5f);
		hand.SendMessage("hide");
		button.SendMessage("hide");
	}

	public virtual void Main()
	{

	}
}
