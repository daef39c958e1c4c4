using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the main game's state that the bubbles change, and shows their notices.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController Instance;

	public bool isGameStarted,isWandCollected,isGameOver,isSpecialItemCollected;
	public int coins,gems,GameOverAnimationIndex,numberOfBubbles;
	public Text notification;

	void Awake() {
		Instance=this;
	}
	// The game starts with its scene.
	void Start() {
		isGameStarted=true;
	}
	public void ShowWandCollected() {
		ShowMessage("Wand Collected");
	}
	public void ShowSpecialCollected() {
		ShowMessage("Special Item Collected");
	}
	public void ShowMessage(string msg) {
		notification.text=msg;
	}
}
