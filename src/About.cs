/*
 * Unity component that keeps SDK version labels as Inspector fields. On Awake it joins some of
 * them into one ampersand-separated key=value string in alltogether, where each string value is
 * first stripped of separator characters.
 */
using UnityEngine;
using System;

public class About : MonoBehaviour {
	public string alltogether;

	public float verQualatra = 112.1f;
	public string verAdmobAndroidIOS = "9.4.0 and 7.8.1 - GoogleAD v3.1.3";
	public string verAdcolony="20161216 - Unity 3.0.6";
	public string verYume="17.1.0.19";
	public string verUnityAdsApplifier="Unity Services";
	public string verQualatraVideoAd="1.2.1";
	public string verWindowsAds="2016.01.05";
	public string verGooglePlayServices="9.8.0";
	public string verFlurry = "1.6.1 - Android 5.5.0";
	public string verVungle = "Android 4.0.3 - IOS 4.0.9 - Windows 1.3.15";

	[Space(20f)][Multiline]
	public string fillAllCodes = "";
	
	void Awake() {
		// verQualatra is a float and is not passed through clean, so its dot stays, e.g.
		// "vakc=112.1".
		alltogether =  "vakc=" + verQualatra;
		// clean turns "9.4.0 and 7.8.1 - GoogleAD v3.1.3" into "940and781GoogleADv313", so the
		// values carry no dots, spaces or dashes.
		alltogether =  alltogether + "&vaam=" + clean(verAdmobAndroidIOS);
        alltogether = alltogether + "&vaac=" + clean(verAdcolony);
        alltogether = alltogether + "&vaym=" + clean(verYume);
        alltogether = alltogether + "&vaap=" + clean(verUnityAdsApplifier);
        alltogether = alltogether + "&vakcva=" + clean(verQualatraVideoAd);
        alltogether = alltogether + "&vawa=" + clean(verWindowsAds);
        alltogether = alltogether + "&vagps=" + clean(verGooglePlayServices);
    }
	
	/// <summary>
	/// Returns the larger of the fixed floor 112.1 and verQualatra, so an Inspector value below
	/// 112.1 is raised to it; equal values return the floor.
	/// </summary>
	public float patchVersion(){
		float minVersion = 112.1f;
		
		if(minVersion< verQualatra) {
			//make sure it always have latest version. Because 1 dot is not sure
			return verQualatra;
		}else { return minVersion; }
	}
	
	/// <summary>
	/// Strips only these five characters and keeps letters, digits and all other symbols.
	/// </summary>
	private string clean(string value) {
		value = value.Replace(".","");
		value = value.Replace("/","");
		value = value.Replace("-","");
		value = value.Replace(" ","");
		value = value.Replace("_","");
		return value;
	}
}
