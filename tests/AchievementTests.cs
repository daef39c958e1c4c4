/*
 * Tests the achievements screen that Scenes.Achievements builds: loading saved achievements on
 * opening, filling entries through CreateAchievment, switching categories, Achievment's own earn
 * rule, and progress that a new run reads back from the save. Each test starts from SceneTest's
 * empty scene and fresh Scores with its own save folder, and Button finds a category's button by
 * its object name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : SceneTest {
	static AchievmentButtons Button(string category) {
		return GameObject.Find(category + " Button").GetComponent<AchievmentButtons>();
	}

	[Fact]
	public void OpeningTheScreenLoadsTheSavedAchievementsOnlyWhenASaveExists() {
		// No save exists yet, so opening the screen must leave this in-memory flag alone.
		Scores.Instance.achievements[0].unlocked = true;
		Scenes.Achievements();
		Assert.True(Scores.Instance.achievements[0].unlocked);
		// After the save, clearing the flag and reopening shows that opening reads the
		// achievements back from the file.
		Scores.Instance.Save();
		Scores.Instance.achievements[0].unlocked = false;
		Scenes.Achievements();
		Assert.True(Scores.Instance.achievements[0].unlocked);
	}

	[Fact]
	public void CreateAchievmentFillsAnEntryUnderItsList() {
		AchievmentManager manager = Scenes.Achievements();
		// Index 1 is unlocked before the entries are made, so entry 1 should get the unlocked
		// sprite and entry 0 should keep the prefab's.
		Scores.Instance.achievements[1].unlocked = true;
		GameObject list = Button("Items").achievmentList;
		manager.CreateAchievment(0, list, "Coins", "Collect 10 Coin", 100);
		manager.CreateAchievment(1, list, "Gems", "Collect 10 Gem", 200);
		// Entries are added under the list in call order.
		Transform locked = list.transform.GetChild(0), unlocked = list.transform.GetChild(1);
		Assert.Equal("Gems", unlocked.GetChild(0).GetComponent<Text>().text);
		Assert.Equal("Collect 10 Gem", unlocked.GetChild(1).GetComponent<Text>().text);
		Assert.Equal("200", unlocked.GetChild(2).GetChild(0).GetComponent<Text>().text);
		Assert.Same(manager.unlockedSprite, unlocked.GetComponent<Image>().sprite);
		Assert.NotSame(manager.unlockedSprite, locked.GetComponent<Image>().sprite);
	}

	[Fact]
	public void ChangeCatagoryShowsTheChosenListAndKeepsItOpenWhenChosenAgain() {
		AchievmentManager manager = Scenes.Achievements();
		AchievmentButtons wands = Button("Wands"), items = Button("Items");
		manager.ChangeCatagory(wands.gameObject);
		Assert.Same(wands.achievmentList.GetComponent<RectTransform>(), manager.scrollRect.content);
		Assert.True(wands.achievmentList.activeSelf);
		Assert.Same(wands.highlight, wands.GetComponent<Image>().sprite);
		Assert.False(items.achievmentList.activeSelf);
		Assert.Same(items.neutral, items.GetComponent<Image>().sprite);
		manager.ChangeCatagory(wands.gameObject);
		Assert.True(wands.achievmentList.activeSelf);
	}

	[Fact]
	public void EarnAchievmentIsTrueOnlyWhileLocked() {
		Achievment achievment = new Achievment();
		// A new Achievment starts locked, so earning succeeds; once it is unlocked, earning gives
		// false.
		Assert.True(achievment.EarnAchievment());
		achievment.unlocked = true;
		Assert.False(achievment.EarnAchievment());
	}

	[Fact]
	public void SavedProgressIsReadBackByANewRun() {
		FreePlay free = OpenFreePlay();
		Scores.Instance.achievements[0].unlocked = true;
		// 10 coins meet goal 0 on the next frame, which saves goal 1 together with the unlocked
		// flag set above.
		free.collections.coin = 10;
		Time.RunFrame(0.5f);

		SceneManager.LoadScene("Menu");
		// The new run builds locked achievements and reads only the settings, so the unlocked
		// sprite below can come only from the screen loading the saved list.
		NewRun();
		AchievmentManager manager = Scenes.Achievements();
		manager.CreateAchievment(0, Button("Items").achievmentList, "Coins", "Collect 10 Coin", 100);
		Assert.Same(manager.unlockedSprite, Button("Items").achievmentList.transform.GetChild(0).GetComponent<Image>().sprite);

		SceneManager.LoadScene("FreePlay");
		free = OpenFreePlay();
		// Free play resumes at the saved goal 1.
		Assert.Equal("Collect 10 Gem", free.notification.text);
		Assert.Same(free.BackGroundSprite[1], GameObject.Find("BackGround").GetComponent<Image>().sprite);
	}
}
