using UnityEngine;

public class SettingsHandler : MonoBehaviour {

	public GameObject[] scalingObjs;

	public float tweenDelay;

	void OnEnable()
	{
		TweenIn();
	}



	/// <summary>
	/// Staggered 0.15 s apart. tweenDelay keeps growing across re-enables.
	/// </summary>
	void TweenIn()
	{

		for( int i = 0; i<scalingObjs.Length ; i++)
		{
			iTween.ScaleFrom(scalingObjs[i].gameObject,iTween.Hash("x",0, "y",0, "islocal",true, "delay",tweenDelay, "easetype",iTween.EaseType.spring,"time",0.5));
			tweenDelay += 0.15f;
		}
	}


}
