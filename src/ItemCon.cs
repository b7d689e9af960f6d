using UnityEngine;

public class ItemCon : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Launches along local right at speed 10. The AddForce is followed by an explicit velocity
	/// set.
	/// </summary>
	public void Throw()
	{
		rigidbody2D.isKinematic = false;
		rigidbody2D.velocity = Vector2.zero;
		Vector2 dir = new Vector2(transform.right.x, transform.right.y);
		
		dir.Normalize();
		
		rigidbody2D.AddForce(dir * 10);
		rigidbody2D.velocity = dir * 10;
		rigidbody2D.AddTorque(-10);
	}


}
