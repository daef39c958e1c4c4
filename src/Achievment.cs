/*
 * Serializable record of one achievement: the collectible it tracks, the target amount and whether
 * it is unlocked.
 */
using UnityEngine;

[System.Serializable]
public class Achievment{
	public enum Task{
		Coin,Gem,Heartwand,Moonwand,Starwand,Dolphinwand,Birdwand,Whalewand
		,Butterflywand,Angelwand,Dragonwand,Sword,Bird,Dolphin,Whale,Glycerine,Butterfly,Angel,Dragon
	}
	public bool unlocked;
	Collections collections;

	public Task task;
	public int amount;

	public Achievment() {
	}

	/// <summary>
	/// Returns true only while still locked and leaves the unlocked flag unchanged.
	/// </summary>
	public bool EarnAchievment() {
		if (!unlocked)
			return true;
		return false;	
	}
	
}
