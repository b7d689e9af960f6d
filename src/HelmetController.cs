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
		if (other.tag == "Bullet" && other.gameObject.GetComponent<Bullet>().isBump)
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
