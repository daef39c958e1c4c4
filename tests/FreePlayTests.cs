/*
 * Tests the free-play scene from Scenes.FreePlay: the goal notice on opening and its 2.5 s
 * timeout, choosing a wand and blowing, asking for the objective, meeting a goal or the last one,
 * and the Back button with and without ads. OpenFreePlay builds the scene and runs one 0.5 s frame
 * so that Start has run. Later frames move the clock by the step given, which times the notices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FreePlayTests : SceneTest {
	[Fact]
	public void OpeningResumesTheGoalAndShowsItFor2Point5Seconds() {
		// The goal is set before opening, so the first frame shows goal 1's text and background 1,
		// with wand 0 as the default.
		Scores.Instance.settings.freeplayLevelNumber = 1;
		FreePlay free = OpenFreePlay();
		Assert.Equal("Collect 10 Gem", free.notification.text);
		Assert.True(free.notification.gameObject.activeSelf);
		Assert.Same(free.wandSprite[0], free.wandImage.sprite);
		Assert.Same(free.BackGroundSprite[1], GameObject.Find("BackGround").GetComponent<Image>().sprite);
		// The notice opened at 0.5 s is hidden once the clock reaches 3.0 s.
		Time.RunFrame(2.5f);
		Assert.False(free.notification.gameObject.activeSelf);
	}

	[Fact]
	public void ChoosingAWandPicksTheBubbleThatIsBlown() {
		FreePlay free = OpenFreePlay();
		free.ButtonPressed(2);
		Assert.True(free.WandButtonAudio.isPlaying);
		Assert.Same(free.wandSprite[2], free.wandImage.sprite);
		FreePlayBubbleBlow blower = FreePlayBubbleBlow.Instance;
		blower.Blow();
		// Finding by the prefab's name returns the copy, because the prefab sits under an inactive
		// holder.
		GameObject bubble = GameObject.Find(blower.bubbles[2].name);
		Assert.Same(blower.bubbles[2].GetComponent<Image>().sprite, bubble.GetComponent<Image>().sprite);
		Assert.Same(blower.transform.parent, bubble.transform.parent);
		Assert.Equal(1, free.numberOfBubbles);
	}

	[Fact]
	public void AskingTheObjectiveShowsProgressButIsDroppedWhileANoticeShows() {
		FreePlay free = OpenFreePlay();
		free.collections.coin = 3;
		Time.RunFrame(0.5f);
		// At 0.5 s the opening notice still shows, so this ask is dropped and the text stays the
		// goal's alone.
		free.AskObjectivePressed();
		Assert.Equal("Collect 10 Coin", free.notification.text);
		Time.RunFrame(2.5f);
		free.AskObjectivePressed();
		Assert.Equal("Collect 10 Coin (3/10)", free.notification.text);
	}

	[Fact]
	public void ADolphinWandGoalCountsDolphinWands() {
		// The goal number is the task's enum value, and its counter is the dolphinWand field.
		Scores.Instance.settings.freeplayLevelNumber = (int)Achievment.Task.Dolphinwand;
		FreePlay free = OpenFreePlay();
		free.collections.dolphinWand = 4;
		Time.RunFrame(2.5f);
		free.AskObjectivePressed();
		Assert.Equal("Collect 10 Dolphinwand (4/10)", free.notification.text);
	}

	[Fact]
	public void MeetingAGoalAnnouncesTheNextClearsTheCountersAndSaves() {
		FreePlay free = OpenFreePlay();
		Time.RunFrame(2.5f);
		// A gem count on a coin goal shows that every counter is cleared, not only the goal's.
		free.collections.gem = 4;
		free.collections.coin = 10;
		Time.RunFrame(0.5f);
		Assert.Equal("Task Completed", free.notification.text);
		Assert.Equal(0, free.collections.coin);
		Assert.Equal(0, free.collections.gem);
		Assert.Equal(1, Scores.Instance.settings.freeplayLevelNumber);
		// NotFirstTime is true once the save file exists.
		Assert.True(Scores.Instance.NotFirstTime);
		Time.RunFrame(2.5f);
		Assert.Equal("Collect 10 Gem", free.notification.text);
		Time.RunFrame(2.5f);
		Assert.False(free.notification.gameObject.activeSelf);
	}

	[Fact]
	public void MeetingTheLastGoalCompletesAllAndSavesGoalZero() {
		Scores.Instance.settings.freeplayLevelNumber = Scores.Instance.achievements.Count - 1;
		FreePlay free = OpenFreePlay();
		// dragon is the last goal's counter.
		free.collections.dragon = 10;
		Time.RunFrame(0.5f);
		// After the "Task Completed" notice's 2.5 s, the completion of all goals shows, and the
		// saved goal wraps to 0.
		Time.RunFrame(2.5f);
		Assert.Equal("You Have Completed all tasks", free.notification.text);
		NewRun();
		Assert.Equal(0, Scores.Instance.currentFreeLevel);
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public void BackAsksForAnAdOnlyWhenScoresSaysSoAndLoadsTheMenu(bool showAd, int adsAsked) {
		Scores.Instance.settings.showAd = showAd;
		FreePlay free = OpenFreePlay();
		AdManagerUnity ads = free.GetComponent<AdManagerUnity>();
		free.BackPressed();
		Assert.Equal(adsAsked, ads.adsAsked);
		Assert.True(free.freeplayBackButtonAudios.isPlaying);
		Assert.True(Scores.Instance.BackFromFreePlay);
		Assert.Equal("Menu", SceneManager.requestedScene);
	}
}
