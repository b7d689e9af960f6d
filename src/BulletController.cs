/*
 * Shows the aim preview as dots from points along the same path formula Bullet uses, starting from
 * this transform with a much finer time step. DrawDirection clamps the angle as Bullet.Alpha does,
 * hides every dot and then places the number to show. HideDirection hides them all.
 */
using UnityEngine;

public class BulletController : SingletonMono<BulletController>
{
	public GameObject[] points;

	public float offset = 0.005f;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void DrawDirection(float angle, float velocity)
	{		
		if (angle < -80)
		{
			angle = -80;
		}
		if (angle > 70)
		{
			angle = 70;
		}

		float cos = Mathf.Cos(angle * Mathf.PI / 180);
		float sin = Mathf.Sin(angle * Mathf.PI / 180);

		int numberPoint = 0;

		for (int i = 0; i < points.Length; i++)
		{
			points[i].SetActive(false);
		}
			
		if (SingletonMono<MainUI>.instance.isFullPath)
		{
			// The full-path option shows every dot, otherwise at most 12, so points needs at least
			// 12 entries.
			numberPoint = points.Length;
		}
		else
		if (velocity > 15)
		{
			// The cast applies before the division, so Velocity 16 gives 12 − 3 = 9 dots and 22
			// gives 12 − 4 = 8.
			numberPoint = 12 - (int)velocity / 5;
		}
		else
		{
			numberPoint = 12;
		}

		for (int i = 0; i < numberPoint; i++)
		{
			points[i].SetActive(true);
			
			// With offset 0.005, dot 11 sits at t = 0.055, only a short stretch of the flight.
			float t = i * offset;
			
			float x = velocity * cos * t;
			float y = velocity * sin * t - 9.8f * Mathf.Pow(t, 2);
			
			points[i].transform.position = new Vector3(x + transform.position.x, y + transform.position.y, 0);
		}
	}

	public void HideDirection()
	{
		for (int i = 0; i < points.Length; i++)
		{
			points[i].SetActive(false);
		}
	}

}
