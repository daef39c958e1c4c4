using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene and clock are static, as Unity's are.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scenes with the example's Scenes, in an empty scene, from a fresh Scores
// (a new run) whose save folder is its own.
public abstract class SceneTest {
	protected SceneTest() {
		SceneManager.LoadScene("Empty");
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		NewRun();
	}
	protected static void NewRun() {
		typeof(Scores).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
	protected static FreePlay OpenFreePlay() {
		FreePlay free = Scenes.FreePlay();
		Time.RunFrame(0.5f);
		return free;
	}
}
