/*
 * Toggles one achievement list, using its own Image sprite as the on/off state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievmentButtons : MonoBehaviour {

	public GameObject achievmentList;

	public Sprite neutral,highlight;
	Image sprite;


	void Awake() {
		sprite=GetComponent<Image>();
	}
	void Update () {
		
	}

	public void Click() {
		// Any sprite other than neutral counts as on, so this click hides the list.
		if (sprite.sprite==neutral) {
			sprite.sprite=highlight;
			achievmentList.SetActive(true);
		}else {
			sprite.sprite=neutral;
			achievmentList.SetActive(false);
		}
	}
}
