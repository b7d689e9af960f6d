/*
 * Exposes the AdMob plugin's banner calls through a singleton component. CreateBanner shows a
 * banner of the given type at the given location, DestroyBanner removes it, and RequestInterstital
 * does nothing.
 */
using UnityEngine;

public class BAdmodController : SingletonMono<BAdmodController>
{
	
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	public void DestroyBanner()
	{
		AdMob.destroyBanner();
	}

	public void RequestInterstital()
	{
	}
	public void CreateBanner(AdMobBanner type, AdMobLocation placement)
	{
		AdMob.createBanner("YOUR_ANDROID_BANNER_AD_UNIT_ID", 
		                   "YOUR_IOS_BANNER_AD_UNIT_ID", 
		                   type, 
		                   placement);
	}
	
	
}
