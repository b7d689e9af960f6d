/*
 * A bubble that waits time seconds and then repeats a cycle. It grows from zero to a random scale
 * between 0.5 and 1.5 over 2 seconds. After that delay it rises from its saved start toward y 3.5,
 * and OnComplete starts the next cycle. A bullet hit spends a bout, resets the arrow, plays the
 * fail sound and sets the isBump animator flag, which clears when the rise ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BongBongController : MonoBehaviour 
{
	public float time;

	Vector3 ogrinPos;

	public SpriteRenderer render;

	Color col;

	public Animator anim;

	// Use this for initialization
	void Awake ()
	{
		transform.localScale = Vector3.zero;

		// Captured before any motion, so every cycle restarts from the same point.
		ogrinPos = transform.position;

		// Saved so each cycle restores the renderer's starting color.
		col = render.color;
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds(time);

		BongBong();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Bullet")
		{ 	
			SingletonMono<LevelController>.instance.SetNumberBout();
			
			SingletonMono<PlayerController>.instance.ResetArrow();


			SingletonMono<SoundController>.instance.BumpFail();

			anim.SetBool("isBump", true);
		}
	}

	void BongBong()
	{
		render.color = col;

		transform.localScale = Vector3.zero;
		
		float scale = Random.Range(0.5f, 1.5f);
		
		float time_ = 2;
		
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * scale, "time", time_, "easetype", iTween.EaseType.easeInCubic));
		
		transform.position = ogrinPos;
		
		// With integer arguments the maximum is excluded, so x is only -1 or 0.
		float x = Random.Range(-1, 1);
		
		// Integer range, so the rise takes 10 to 19 whole seconds.
		float riseTime = Random.Range(10, 20);
		
		// The delay equals the grow time, so the rise starts once scaling ends.
		iTween.MoveTo(gameObject, 
		              iTween.Hash("position", 
		            new Vector3(gameObject.transform.localPosition.x + x, 3.5f,0),
		            "delay", time_,
		            "time", riseTime, 
		            "oncomplete", "OnComplete",
		            "easetype", iTween.EaseType.easeInCubic));
	}

	public void OnBump()
	{

	}

	void OnComplete()
	{
		anim.SetBool("isBump", false);

		BongBong();
	}
	
}
