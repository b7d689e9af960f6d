/*
 * Moves the bongbong transform 0.06 units per step, downward until y reaches -4 and then upward
 * until y reaches 0, with isBootom holding the current direction. Each SetDisplay call runs one
 * step after 0.05 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackGround2 : MonoBehaviour
{
	public Transform bongbong;
	public AudioSource backgroundMusic;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	bool isBootom = false;

	public void SetDisplay()
	{
		// Stopping by name first keeps repeated calls from leaving several pending steps.
		StopCoroutine("AnimationBongBong");
		StartCoroutine("AnimationBongBong");
	}

	IEnumerator AnimationBongBong()
	{
		yield return new WaitForSeconds(0.05f);
		
		// The bound is checked before moving, so the step that flips direction still moves the old
		// way. For example, at y -4.0 the flag flips but y still becomes -4.06.
		if (isBootom)
		{
			if (bongbong.localPosition.y >= 0)
			{
				isBootom = false;
			}
			
			bongbong.localPosition = new Vector3(bongbong.localPosition.x, 
			                                     bongbong.localPosition.y + 0.06f, 
			                                     0);
		}
		else
		{
			if (bongbong.localPosition.y <= -4)
			{
				isBootom = true;
			}
			
			bongbong.localPosition = new Vector3(bongbong.localPosition.x, 
			                                     bongbong.localPosition.y - 0.06f, 
			                                     0);
		}
	}
}
