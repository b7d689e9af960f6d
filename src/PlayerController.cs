using UnityEngine;
public class PlayerController : SingletonMono<PlayerController>
{
	public Transform rotationTransform;
	public Transform rightHand;
	public Transform arrow;
	public Transform lineArchor;
	public Transform line1;
	public Transform line2;

	Vector3 lineOgrinPos;
	public Bullet bullet;
	Vector3 localpos;
	Vector3 localPosRH;
	public Transform target;
	public Transform targetFail;
	float xPos = 0.05f;

	public void Start ()
	{
		bullet = arrow.GetComponent<Bullet> ();
		SingletonMono<PlayerController>.instance.bullet = bullet;
		localpos = arrow.localPosition;
		localPosRH = rightHand.transform.localPosition;
		lineOgrinPos = lineArchor.localPosition;
	}

	/// <summary>
	/// Clamps the aim between -80 and 70 degrees and the draw between 0 and 0.4. The string halves
	/// bend by twice atan(draw) in degrees, converted with Mathf.Rad2Deg. For example, a
	/// draw of 0.4 gives about 21.8 degrees, so each half bends about 43.6 degrees.
	/// </summary>
	public void RotationBow (float alpha, float velocity)
	{
		if (alpha < -80) {
			alpha = -80;
		}
		if (alpha > 70) {
			alpha = 70;
		}
		rotationTransform.localEulerAngles = new Vector3 (0, 0, alpha);

		if (velocity > 0.4f) {
			velocity = 0.4f;
		}
		rightHand.localPosition = new Vector3 (xPos - velocity, rightHand.localPosition.y, rightHand.localPosition.z);

		float a = Mathf.Atan (velocity);

		line1.transform.localEulerAngles = new Vector3 (0, 0, -Mathf.Rad2Deg * a * 2);
		line2.transform.localEulerAngles = new Vector3 (0, 0, Mathf.Rad2Deg * a * 2);
	}

	/// <summary>
	/// Puts the arrow back in the bow and re-stacks the remaining fruit after a shot.
	/// </summary>
	public void ResetArrow ()
	{
		rotationTransform.localEulerAngles = new Vector3 (0, 0, 0);
		rightHand.localPosition = localPosRH;
		arrow.localPosition = localpos;
		arrow.localRotation = Quaternion.identity;
		SingletonMono<PlayerController>.instance.bullet.isReset = true;
		SingletonMono<LevelController>.instance.stageController.SetPostion ();
		SingletonMono<WolfController>.instance.isTrigger = false;
	}

	public void Fire ()
	{
		bullet.Fire ();
        // Clears isBump so the new arrow can hit a fruit again.
        bullet.isBump = false;
		line1.transform.localEulerAngles = new Vector3 (0, 0, 0);
		line2.transform.localEulerAngles = new Vector3 (0, 0, 0);
	}
}
