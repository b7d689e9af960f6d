using UnityEngine;

public class HelmetController : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// GetComponent runs before the tag check, so a non-bullet collider throws here.
		if (other.gameObject.GetComponent<Bullet>().isBump)
		{
			return;
		}

		if (other.tag == "Bullet")
		{ 
			other.gameObject.GetComponent<Bullet>().isBump = true;
			
			SingletonMono<WolfController>.instance.OnHelmet();
		}
	}
}
