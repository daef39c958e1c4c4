using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The saved progress: settings and the free-play goals, kept in one file under
/// Application.persistentDataPath.
/// </summary>
public class Scores {
	public Settings settings=new Settings();
	public List<Achievment> achievements=new List<Achievment>();
	[XmlIgnore]
	public bool BackFromFreePlay;

	static Scores instance;

	/// <summary>
	/// Made on first use: one goal of 10 per task, in the enum's order, and the saved settings.
	/// </summary>
	public static Scores Instance{
		get {
			if (instance==null) {
				instance=new Scores();
				foreach (Achievment.Task task in System.Enum.GetValues(typeof(Achievment.Task)))
					instance.achievements.Add(new Achievment{task=task,amount=10});
				if (instance.NotFirstTime)
					instance.settings=Read().settings;
			}
			return instance;
		}
	}

	public int currentFreeLevel {
		get { return settings.freeplayLevelNumber; }
	}

	public bool NotFirstTime {
		get { return File.Exists(SavePath); }
	}

	static string SavePath {
		get { return Path.Combine(Application.persistentDataPath,"scores.xml"); }
	}

	static Scores Read() {
		using (FileStream file=File.OpenRead(SavePath))
			return (Scores)new XmlSerializer(typeof(Scores)).Deserialize(file);
	}

	public void Save() {
		using (FileStream file=File.Create(SavePath))
			new XmlSerializer(typeof(Scores)).Serialize(file,this);
	}

	public void LoadAchievement() {
		achievements=Read().achievements;
	}

	public bool GetShowAd() {
		return settings.showAd;
	}
}
