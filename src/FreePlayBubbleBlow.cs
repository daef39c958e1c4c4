using UnityEngine;

/// <summary>
/// The free-play blower: its button blows the bubble that the chosen wand picks.
/// </summary>
public class FreePlayBubbleBlow : MonoBehaviour {
	public static FreePlayBubbleBlow Instance;

	public int currentBubbleIndex=0;
	public GameObject[] bubbles;

	void Awake() {
		Instance=this;
	}
	public void Blow() {
		GameObject bubble=Instantiate(bubbles[currentBubbleIndex],transform.position,transform.rotation) as GameObject;
		bubble.transform.SetParent(transform.parent);
		FreePlay.Instance.numberOfBubbles++;
	}
}
