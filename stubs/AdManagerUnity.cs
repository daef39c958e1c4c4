// Stand-in for the game's ad service, which is not rebuilt here: ShowAd only prints and counts that
// an ad was asked for.
using UnityEngine;

public class AdManagerUnity : MonoBehaviour {
	public int adsAsked;

	public void ShowAd(string placement) {
		adsAsked++;
		Debug.Log("Ad asked for (placement '"+placement+"')");
	}
}
