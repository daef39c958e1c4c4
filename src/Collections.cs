/*
 * Serializable tally with one integer counter per collectible kind; every counter starts at zero.
 */
using UnityEngine;

[System.Serializable]
public class Collections {
	
	public int coin, gem, heartWand, sword, bird,
	    dolphine, whale, glycerine, moonWand,
	    starWand, dolphinWand, birdWandk, whaleWand,
	    butterFlyWand, AngelWand, dragonWand,
	    butterfly, angel, dragon;

	   public Collections() {
	}

}
