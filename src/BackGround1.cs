using UnityEngine;

public class BackGround1 : MonoBehaviour
{
	public AudioSource backgroundMusic;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

}
