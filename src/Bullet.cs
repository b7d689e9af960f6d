/*
 * Flies the arrow along a projectile path. Fire caches the cosine and sine of Alpha and restarts
 * fireFly. fireFly places the arrow at x = v·cos·t and y = v·sin·t − 9.8·t² from its start, with t
 * = i·offset, and points it along its motion. It stops when the arrow leaves the xL/xR/yD/yU
 * bounds or isReset becomes true. While it flies the background collider is off, so no new aim can
 * start. Afterwards it updates the bouts, may trigger the wolf's throw and resets the arrow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bullet : MonoBehaviour
{

	public Transform trans;

	public float Velocity
	{
		get
		{
			return v;
		}
		set
		{
			v = value;
		}
	}

	float cos;
	float sin;

	public bool isBump;

	/// <summary>
	/// Time added per path step; at 0.05, step 20 reaches t = 1.
	/// </summary>
	public float offset = 0.05f;

	public float time = 2;

	private float v = 2;
	public bool isReset = true;

	private float alpha = 45;

	/// <summary>
	/// Degrees, clamped to -80..70, so setting 95 stores 70.
	/// </summary>
	public float Alpha
	{
		get
		{
			return alpha;
		}
		set
		{
			alpha = value;
			if (value < -80)
			{
				alpha = -80;
			}
			if (value > 70)
			{
				alpha = 70;
			}
		}
	}

	// Use this for initialization
	void Start()
	{
		trans = gameObject.transform;

		
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Fire()
	{
		// The angle is cached here, so changing Alpha mid-flight does not bend the path.
		cos = Mathf.Cos(alpha * Mathf.PI / 180);
		sin = Mathf.Sin(alpha * Mathf.PI / 180);

		StopCoroutine("fireFly");

		StartCoroutine("fireFly");
	}

	IEnumerator fireFly()
	{
		float t = 0;
		int i = 0;

		Vector3 pos = trans.position;
		
		SingletonMono<MainUI>.instance.boxcolliderBG.enabled = false;
		// Anything that sets isReset to true ends the flight at the next step.
		isReset = false;

		while (trans.position.x > SingletonMono<GameManager>.instance.xL.position.x && 
		       trans.position.x < SingletonMono<GameManager>.instance.xR.position.x && 
		       trans.position.y > SingletonMono<GameManager>.instance.yD.position.y && 
		       trans.position.y < SingletonMono<GameManager>.instance.yU.position.y && 
		       !isReset)
		{
			// Waits about half a frame, so the path advances roughly one step per frame.
			yield return new WaitForSeconds(0.5f * Time.deltaTime);

			// With Velocity 20, Alpha 45 and offset 0.05, step 20 gives t = 1, x = 14.1 and y =
			// 14.1 − 9.8 = 4.3.
			t = i * offset;

			float x = Velocity * cos * t;
			float y = Velocity * sin * t - 9.8f * Mathf.Pow(t, 2);

			Vector3 dir = new Vector3(x + pos.x, y + pos.y, 0) - new Vector3(trans.position.x, trans.position.y, 0);

			// Step 0 is the start point, and the direction there is zero, so it is not applied to
			// trans.right.
			if (i > 0)
			{
				trans.right = dir;

				trans.position = new Vector3(x + pos.x, y + pos.y, 0);
			}

			i++;

		}

		SingletonMono<MainUI>.instance.boxcolliderBG.enabled = true;

		SingletonMono<LevelController>.instance.SetNumberBout();

		// The wolf's throw triggers only when the wolf is set to throw, the arrow left the bounds
		// and bouts remain.
		if (SingletonMono<WolfController>.instance.isThrow)
		{
			if (trans.position.x <= SingletonMono<GameManager>.instance.xL.position.x ||
			    trans.position.x >= SingletonMono<GameManager>.instance.xR.position.x ||
			    trans.position.y <= SingletonMono<GameManager>.instance.yD.position.y ||
			    trans.position.y >= SingletonMono<GameManager>.instance.yU.position.y)
			{
				if (SingletonMono<LevelController>.instance.numberBout > 0)
				{
					SingletonMono<WolfController>.instance.OnThrowPlayer();
				}

			}
		}

		SingletonMono<PlayerController>.instance.ResetArrow();

	}
}
