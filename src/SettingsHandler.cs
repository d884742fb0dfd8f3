using UnityEngine;

public class SettingsHandler : MonoBehaviour {

	public GameObject[] scalingObjs;

	public float tweenDelay;

	void OnEnable()
	{
		TweenIn();
	}



	/// <summary>
	/// Staggered 0.15 s apart from tweenDelay, the same on every enable.
	/// </summary>
	void TweenIn()
	{
		float delay = tweenDelay;
		for( int i = 0; i<scalingObjs.Length ; i++)
		{
			iTween.ScaleFrom(scalingObjs[i].gameObject,iTween.Hash("x",0, "y",0, "islocal",true, "delay",delay, "easetype",iTween.EaseType.spring,"time",0.5));
			delay += 0.15f;
		}
	}


}
