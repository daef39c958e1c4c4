/*
 * Builds achievement entries in the UI and switches between achievement category lists. On Awake
 * it has Scores load saved achievements unless this is the first run. CreateAchievment
 * instantiates the prefab, gives it the unlocked sprite when Scores marks that index unlocked, and
 * fills its texts. ChangeCatagory points the scroll view at the chosen list and toggles the new
 * and previous tab buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievmentManager : MonoBehaviour {

	[SerializeField]
	GameObject AchievmentPrefab;
	[SerializeField]
	AchievmentButtons activeButton;

	public ScrollRect scrollRect;
	public Sprite unlockedSprite;

	public Text textPoints;

	static AchievmentManager instance ;

	/// <summary>
	/// Finds the scene instance on first access; stays null if none exists.
	/// </summary>
	public static AchievmentManager Instance{
		get {
			if (instance==null) {
				instance=FindObjectOfType<AchievmentManager>();
			}
			return AchievmentManager.instance;
		}
	}

	
	// Use this for initialization
	void Awake () {
		SetAchievments();
	

			
	}

	
	void SetAchievments () {
		if (Scores.Instance.NotFirstTime) {
			Scores.Instance.LoadAchievement();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void CreateAchievment(int index,GameObject parent,string title,string description,int points) {
		
		GameObject  achievment;
		achievment=Instantiate(AchievmentPrefab);
		if (Scores.Instance.achievements[index].unlocked)
			achievment.GetComponent<Image>().sprite=unlockedSprite;
		SetAchievmentInfo(index,parent,achievment,title,description,points);
	}
	
	private void SetAchievmentInfo(int index,GameObject parent,GameObject achievment,string title,string description,int points) {
		achievment.transform.SetParent(parent.transform);
		achievment.transform.localScale=new Vector3(1,1,1);
		achievment.transform.GetChild(0).GetComponent<Text>().text=title;
		achievment.transform.GetChild(1).GetComponent<Text>().text=description;
		// The prefab's children must be ordered title text, description text, then a holder whose
		// first child shows points.
		achievment.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text=points.ToString();
		
	}
	public void ChangeCatagory(GameObject button) {
		
		AchievmentButtons btn=button.GetComponent<AchievmentButtons>();
		scrollRect.content=btn.achievmentList.GetComponent<RectTransform>();
		btn.Click();
		// If the same tab is chosen again, it is toggled twice and ends unchanged.
		activeButton.Click();
		activeButton=btn;			
	}
}
