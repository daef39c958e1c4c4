/*
 * Tests the main game from Scenes.Game: taps on each bubble kind in order and what they change on
 * GameController, and a bubble left alone being pushed back from the edges and leaving. Tap hands
 * bubble n its kind from Scenes.BubbleKinds, as the example does.
 */
using UnityEngine;
using Xunit;

public class BubbleTests : SceneTest {
	static GameObject Bubble(int n) {
		return GameObject.Find("Bubble " + n);
	}
	static void Tap(int n) {
		Bubble(n).GetComponent<BubbleManager>().TouchBubble(Scenes.BubbleKinds[n - 1]);
	}

	[Fact]
	public void TappingABubbleGivesItsEffectSplashesAndRemovesIt() {
		GameController game = Scenes.Game();
		// Before the first frame the game has not started, so this tap must change nothing.
		Tap(1);
		Assert.Equal(0, game.coins);
		Time.RunFrame(0.5f);
		Assert.Null(GameObject.Find("Splash"));
		Assert.Equal(Scenes.BubbleKinds.Length, game.numberOfBubbles);

		Vector3 first = Bubble(1).transform.position;
		Transform parent = Bubble(1).transform.parent;
		// Kinds 1, 2 and 3 together give 15 coins and 1 gem.
		Tap(1);
		Tap(2);
		Tap(3);
		Assert.Equal(15, game.coins);
		Assert.Equal(1, game.gems);
		Tap(4);
		Assert.True(game.isWandCollected);
		Assert.Equal("Wand Collected", game.notification.text);
		Tap(5);
		Assert.True(game.isGameOver);
		Assert.Equal(2, game.GameOverAnimationIndex);
		Assert.Equal("Oh no, a thorn bubble!", game.notification.text);
		Tap(6);
		Assert.True(game.isSpecialItemCollected);
		Assert.Equal("Special Item Collected", game.notification.text);
		// The notice is cleared so that tap 7, a second kind-4 wand, can be seen to leave it
		// alone.
		game.notification.text = "";
		Tap(7);
		Assert.Equal("", game.notification.text);
		GameObject splash = GameObject.Find("Splash");
		Assert.Equal(first, splash.transform.position);
		Assert.Same(parent, splash.transform.parent);

		Time.RunFrame(0.1f);
		Assert.Null(Bubble(1));
		Assert.Equal(1, game.numberOfBubbles);
	}

	[Fact]
	public void AnUntouchedBubbleIsPushedBackFromTheEdgesAndLeavesAfter5To19Seconds() {
		GameController game = Scenes.Game();
		GameObject bubble = Bubble(1);
		Rigidbody body = bubble.GetComponent<Rigidbody>();
		bubble.transform.position = new Vector3(400, 600, 0);
		// At (400, 600) both x and y lie past an edge, so each gets -50.
		Time.RunFrame(0.5f);
		Assert.Equal(new Vector3(-50, -50, 0), body.velocity);
		bubble.transform.position = new Vector3(-400, 0, 0);
		// At -400, x gets +50 and cancels to 0, while y, now at 0, gets no push.
		Time.RunFrame(4.5f);
		Assert.Equal(new Vector3(0, -50, 0), body.velocity);
		Assert.False(bubble == null);
		// The clock stands 0.5, 5.0 and 19.5 s after the build, so the bubble is there at 5.0 and
		// gone by 19.5.
		Time.RunFrame(14.5f);
		Assert.True(bubble == null);
		Assert.Equal(0, game.numberOfBubbles);
	}
}
