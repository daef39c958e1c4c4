/// <summary>
/// The saved settings that Scores keeps.
/// </summary>
[System.Serializable]
public class Settings {
	public int freeplayLevelNumber;
	public bool showAd=true;
}
