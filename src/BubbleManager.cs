using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BubbleManager : MonoBehaviour {
	public float lifeDuration;
	float lifeExpectation;
	float lifeStartTime;

	public GameObject Splash;

	public string Message;
	public bool ShowMessage=false;
	public int animationIndex=0;
	GameObject spl;
	// Use this for initialization
	void Start () {
		lifeStartTime=Time.time;
		// Integer Range excludes the max, so lifetimes are whole seconds from 5 to 19.
		lifeExpectation=Random.Range(5,20);
	}
	
	// Update is called once per frame
	void Update () {
		ClampInScreen();
		lifeDuration=Time.time-lifeStartTime;
		if (lifeDuration>=lifeExpectation) {
			// Keeps the controller's bubble count in step when a bubble expires untouched.
			GameController.Instance.numberOfBubbles--;

			Destroy(this.gameObject);
		}
	}
	void ClampInScreen() {
		Vector3 pos=GetComponent<RectTransform>().transform.position;
		if (pos.x>=360) {
			GetComponent<Rigidbody>().AddForce(-50,0,0);
		}
		 pos =GetComponent<RectTransform>().transform.position;
		if (pos.x<=-360) {
			GetComponent<Rigidbody>().AddForce(50,0,0);
		}
		if (GetComponent<RectTransform>().transform.position.y>=560) {
		GetComponent<Rigidbody>().AddForce(0,-50,0);
		}
	}
	//call Gamecontroller to apply the touched bubble effect
	public void TouchBubble(int indx) {
			// Taps before the game starts do nothing: no reward, splash or removal.
			// A tapped bubble is disabled, so a second tap or its expiry during the removal delay counts nothing.
			if (GameController.Instance.isGameStarted && enabled) {
				enabled=false;
		      if (indx==1) {//coins bubble
			   GameController.Instance.coins+=5;
			   }else if (indx==2) {//star bubble
				GameController.Instance.coins+=10;
				}else if (indx==3) {//gems blue
				GameController.Instance.gems+=1;
				}else if (indx==4) {
					//wand collected
					if (!GameController.Instance.isWandCollected) {
					// Only the first wand is announced; later wand taps still splash and vanish.
					GameController.Instance.isWandCollected=true;
					GameController.Instance.ShowWandCollected();
					}
		        }else if (indx==5) {//bad item
					GameController.Instance.isGameOver=true;
					GameController.Instance.GameOverAnimationIndex=animationIndex;
				}else if (indx==6) {
					GameController.Instance.isSpecialItemCollected=true;
					GameController.Instance.ShowSpecialCollected();
				}
				// Shown for any index, including game over.
				if (ShowMessage) {
					GameController.Instance.ShowMessage(Message);
				}
		//create a splash
				spl=Instantiate(Splash,transform.position,transform.rotation) as GameObject;
				// Parented beside the bubble so the splash survives the bubble's destruction.
				spl.transform.SetParent(transform.parent);
				StartCoroutine(DestroyIt());
		  }
		}
		
		public IEnumerator DestroyIt() {
			// Brief delay before removal; the bubble count drops here for tapped bubbles.
			yield return new WaitForSeconds(0.1f);
			GameController.Instance.numberOfBubbles--;
			Destroy(this.gameObject);
		}
}
