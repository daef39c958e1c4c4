// The start: does Unity's part for the game's scenes (builds them, runs frames, presses the buttons
// and taps the bubbles that a player would) and prints what comes back.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Reading persistentDataPath creates the folder if it is missing. The save file sits there, so a
// save from an earlier run changes what follows.
Console.WriteLine("Save folder: " + Application.persistentDataPath);
// The first use of Scores.Instance builds one goal of 10 per task. It takes the saved settings
// only when the file exists, so the goal is either the saved one or 0.
Console.WriteLine(Scores.Instance.NotFirstTime ? "A save exists: free play resumes at goal " + Scores.Instance.currentFreeLevel : "No save yet: free play starts at goal 0");

Console.WriteLine("\n== Free play ==");
FreePlay free = Scenes.FreePlay();
AdManagerUnity ads = free.GetComponent<AdManagerUnity>();
// The first frame runs Start on each behaviour. By now the tests expect FreePlay to show the
// current goal's notice, wand 0 and that goal's background.
Time.RunFrame(0.5f);
Console.WriteLine($"Opening notice \"{free.notification.text}\", wand image {free.wandImage.sprite.name}, background {GameObject.Find("BackGround").GetComponent<Image>().sprite.name}");
Time.RunFrame(2.5f);
Console.WriteLine("2.5 s later the notice shows: " + free.notification.gameObject.activeSelf);
free.ButtonPressed(3);
FreePlayBubbleBlow.Instance.Blow();
// Find skips the prefab under the inactive holder, so "Bubble 3" is the blown copy, which sits
// under Canvas.
Console.WriteLine($"Wand 3 chosen: wand image {free.wandImage.sprite.name}, blown {GameObject.Find("Bubble 3").GetComponent<Image>().sprite.name}, bubbles {free.numberOfBubbles}");

// The items inside the bubbles are collected by code outside this part of the program; every
// counter is set here as that code would set the current goal's.
void Collect(int amount) {
	// Every public field is set, so whichever counter the current goal reads sees the amount.
	foreach (var counter in typeof(Collections).GetFields()) counter.SetValue(free.collections, amount);
}
Collect(3);
Time.RunFrame(0.5f);
// 3 of 10 meets no goal, and the opening notice has timed out, so the ask shows the goal with
// (3/10).
free.AskObjectivePressed();
Console.WriteLine("Objective asked: " + free.notification.text);
Time.RunFrame(2.5f);
Collect(10);
// 10 meets the goal on this frame. The tests expect "Task Completed", every counter back to 0 and
// the next goal number saved.
Time.RunFrame(0.5f);
Console.WriteLine($"Goal met: \"{free.notification.text}\", coins now {free.collections.coin}, goal {Scores.Instance.settings.freeplayLevelNumber} saved");
Time.RunFrame(2.5f);
Console.WriteLine($"Then: \"{free.notification.text}\"");
Time.RunFrame(2.5f);
// Back asks for an ad only while settings.showAd is true. Loading Menu removes every root object
// of free play.
free.BackPressed();
Console.WriteLine($"Back: ads asked {ads.adsAsked}, back click playing {free.freeplayBackButtonAudios.isPlaying}, BackFromFreePlay {Scores.Instance.BackFromFreePlay}, scene {SceneManager.requestedScene}");

Console.WriteLine("\n== " + SceneManager.requestedScene + ": achievements ==");
// A save exists now, so opening the screen replaces Scores.achievements with the saved list. That
// is why goals is read only after this line.
AchievmentManager manager = Scenes.Achievements();
AchievmentButtons wands = GameObject.Find("Wands Button").GetComponent<AchievmentButtons>();
AchievmentButtons items = GameObject.Find("Items Button").GetComponent<AchievmentButtons>();
List<Achievment> goals = Scores.Instance.achievements;
for (int i = 0; i < goals.Count; i++) {
	// Tasks whose name ends in "wand", such as Dolphinwand, go under Wands; the rest go under
	// Items.
	GameObject list = goals[i].task.ToString().EndsWith("wand") ? wands.achievmentList : items.achievmentList;
	manager.CreateAchievment(i, list, goals[i].task.ToString(), "Collect " + goals[i].amount + " " + goals[i].task, goals[i].amount * 10);
}
Transform first = items.achievmentList.transform.GetChild(0);
// Children are read by index: 0 Title, 1 Description, 2 Points holding Value. Points are 10 times
// the amount, so 100 here.
Console.WriteLine($"First Items entry: {first.GetChild(0).GetComponent<Text>().text}, \"{first.GetChild(1).GetComponent<Text>().text}\", {first.GetChild(2).GetChild(0).GetComponent<Text>().text} points, sprite {first.GetComponent<Image>().sprite.name}");
manager.ChangeCatagory(wands.gameObject);
Console.WriteLine($"Wands chosen: Wands shows {wands.achievmentList.activeSelf} ({wands.GetComponent<Image>().sprite.name}), Items shows {items.achievmentList.activeSelf} ({items.GetComponent<Image>().sprite.name}), scrolled {manager.scrollRect.content.gameObject.name}");
manager.ChangeCatagory(wands.gameObject);
Console.WriteLine("Wands chosen again: Wands shows " + wands.achievmentList.activeSelf);

SceneManager.LoadScene("Game");
Console.WriteLine("\n== Game ==");
GameController game = Scenes.Game();
BubbleManager Bubble(int n) => GameObject.Find("Bubble " + n).GetComponent<BubbleManager>();
// Before the first frame the game has not started, so the tests expect this tap to change nothing.
Bubble(1).TouchBubble(1);
Console.WriteLine("Tap before the game starts: coins " + game.coins);
Time.RunFrame(0.5f);
// Bubbles 1 to 7 are tapped; the last one is kept for the edge check below.
for (int n = 1; n < Scenes.BubbleKinds.Length; n++) {
	Bubble(n).TouchBubble(Scenes.BubbleKinds[n - 1]);
	Console.WriteLine($"Tap bubble {n} (index {Scenes.BubbleKinds[n - 1]}): coins {game.coins}, gems {game.gems}, wand {game.isWandCollected}, game over {game.isGameOver} (animation {game.GameOverAnimationIndex}), special {game.isSpecialItemCollected}, notice \"{game.notification.text}\"");
}
Console.WriteLine("A splash sits under " + GameObject.Find("Splash").transform.parent.gameObject.name);
Time.RunFrame(0.1f);
Console.WriteLine("0.1 s later: bubbles left " + game.numberOfBubbles);
GameObject last = GameObject.Find("Bubble " + Scenes.BubbleKinds.Length);
last.transform.position = new Vector3(400, 0, 0);
Time.RunFrame(0.5f);
Console.WriteLine("The last bubble, past the right edge, is pushed by " + last.GetComponent<Rigidbody>().velocity.x);
// The clock now stands 20.1 s past the build, beyond the 19 s that an untouched bubble stays.
Time.RunFrame(19f);
// The engine's == counts a destroyed object as null.
Console.WriteLine($"Left alone it has gone: {last == null}; bubbles left {game.numberOfBubbles}");
Console.WriteLine("\nRun again to resume free play at goal " + Scores.Instance.currentFreeLevel);
