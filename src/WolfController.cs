using UnityEngine;

/// <summary>
/// The wolf that carries the stage's fruit on its head, may wear a helmet and throws a rock at the
/// player after a miss on a throwing stage.
/// </summary>
public class WolfController : SingletonMono<WolfController>
{
	public Transform pivot;
	public Animator anim;
	public GameObject helmet;
	public Rock rock;

	public bool isHelmet;
	public bool isThrow;
	public bool isTrigger;

	public void SetPivot ()
	{
		SingletonMono<LevelController>.instance.stageController.SetPivotFruit (pivot);
	}

	public void SetAnimation (bool isMove, bool isJump, bool isThrow_)
	{
		isThrow = isThrow_;
		anim.SetBool ("isMove", isMove);
		anim.SetBool ("isJump", isJump);
		anim.SetBool ("isThrow", isThrow_);
	}

	public void SetHelmet ()
	{
		isHelmet = true;
		helmet.SetActive (true);
	}

	/// <summary>
	/// An arrow hit the helmet: it comes off and the arrow goes back to the bow.
	/// </summary>
	public void OnHelmet ()
	{
		isHelmet = false;
		helmet.SetActive (false);
		SingletonMono<PlayerController>.instance.ResetArrow ();
	}

	public void OnThrowPlayer ()
	{
		anim.SetBool ("isThrowing", true);
		rock.Fire ();
	}

	public void ResetThrow ()
	{
		anim.SetBool ("isThrowing", false);
	}
}
