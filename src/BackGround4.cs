using UnityEngine;

public class BackGround4 : MonoBehaviour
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
