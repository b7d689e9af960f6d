/*
 * Turns a drag on the background into an aim and a shot. OnPress records which touch started the
 * press, and only that touch's drag and release count. OnDrag converts the touch's total drag into
 * an angle and a power. It pushes them to the bullet, the bow, the energy slider and the
 * trajectory dots, and stores the horizontal drag length in dis. On release, OnPress hides the
 * dots and fires only if dis is long enough. A shot also clears the slider, spends one bout and
 * turns off the full path.
 */
using UnityEngine;

public class BackGround : MonoBehaviour
{
	public UISlider sliderEnergy;
	
	bool mPressed;
	int mTouchID;

	bool mStarted;
	
	Vector2 totalDelta;
	
	Vector2 ogrin;
	
	Vector2 screenPos;

	float dis;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnPress(bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject))
		{
			if (pressed)
			{
				if (!mPressed)
				{
					mTouchID = UICamera.currentTouchID;
					mPressed = true;
					mStarted = false;
				}
			}
			else if (mPressed)
			{
				if (mTouchID == UICamera.currentTouchID)
				{ 
					mPressed = false;
					SingletonMono<BulletController>.instance.HideDirection();

					// A release whose last horizontal drag is under a tenth of the screen width
					// cancels the shot: the dots are hidden, nothing fires and no bout is spent.
					if (dis < Screen.width / 10)
						return;
					sliderEnergy.value = 0;
					SingletonMono<SoundController>.instance.Shoot();
					SingletonMono<LevelController>.instance.numberBout--;

					SingletonMono<MainUI>.instance.isFullPath = false;

					SingletonMono<PlayerController>.instance.Fire();

					dis = 0;
				}
				
			}
		}

	}
	
	void OnDrag(Vector2 deltal)
	{
		if (mPressed)
		{
			if (mTouchID == UICamera.currentTouchID)
			{ 
				if (enabled && NGUITools.GetActive(gameObject))
				{
					totalDelta = UICamera.currentTouch.totalDelta;
					// Only drags going left and down aim; any rightward or upward total leaves the
					// previous aim in place.
					if (totalDelta.x > 0 || totalDelta.y > 0)
						return;

					// Angle is the vertical drag as a share of screen height, so 250 px down on a
					// 1000 px screen gives 0.25, or Alpha 25. Power is the horizontal drag over
					// twice the screen width, so 440 px on a 1000 px-wide screen gives 0.22, the
					// cap.
					float alpha = Mathf.Abs((totalDelta.y / Screen.height));
					float velocity = Mathf.Abs((totalDelta.x / (Screen.width * 2)));

					dis = Mathf.Abs(totalDelta.x);

					SingletonMono<PlayerController>.instance.bullet.Alpha = alpha * 100;

					if (velocity > 0.22)
					{
						velocity = 0.22f;
					}

					// The slider shows power as a fraction of the 0.22 cap, so a capped drag fills
					// it.
					sliderEnergy.value = velocity / 0.22f;
	
					SingletonMono<PlayerController>.instance.bullet.Velocity = velocity * 100;

					SingletonMono<PlayerController>.instance.RotationBow(alpha * 100, velocity);

					SingletonMono<BulletController>.instance.DrawDirection(alpha * 100, velocity * 100);
					
				}
			}
		}
	}
}
