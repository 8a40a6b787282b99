// Stand-in for the ad service the pause screen calls: no network, no real ad. ShowAds shows the ad
// as an object named "LeadBoltAd".
using System;
using UnityEngine;

public class AdService : MonoBehaviour
{
	public void ShowAds()
	{
		new GameObject("LeadBoltAd");
		Console.WriteLine("Ad shown");
	}
}
