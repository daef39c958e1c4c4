// Builds in code what the game's scenes hold, as Unity's scene loader would: blank placeholder
// sprites, prefabs under an inactive object, private [SerializeField] fields set on the components.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Eight wands, so eight wand sprites and eight bubble prefabs, indexed 0 to 7.
	/// </summary>
	public const int Wands = 8;
	// The index that each game bubble's button hands to TouchBubble; the bubbles are named Bubble 1 on.
	public static readonly int[] BubbleKinds = { 1, 2, 3, 4, 5, 6, 4, 1 };

	static GameObject Make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}
	/// <summary>
	/// Each call makes a new inactive root. Objects under it get no Awake, Start or Update, and
	/// Find skips them, while their Instantiate copies land active at the root.
	/// </summary>
	static GameObject Prefabs() {
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		return prefabs;
	}
	static Sprite[] Sprites(string name, int count) {
		Sprite[] sprites = new Sprite[count];
		// Numbered names let printed output tell which sprite was chosen.
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = name + " " + i };
		return sprites;
	}
	/// <summary>
	/// Only non-public instance fields are searched. A name that is not found makes GetField return
	/// null, and SetValue then throws NullReferenceException.
	/// </summary>
	static void SetSerializedField(object component, string field, object value) {
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	// The Menu's achievements screen: a list and a button for each category, Items open.
	public static AchievmentManager Achievements() {
		// Entries are read by child index, so Title, Description and Points (holding Value) must
		// stay in this order.
		GameObject entry = Make("Achievment", Prefabs());
		entry.AddComponent<Image>().sprite = new Sprite { name = "locked" };
		Make("Title", entry).AddComponent<Text>();
		Make("Description", entry).AddComponent<Text>();
		Make("Value", Make("Points", entry)).AddComponent<Text>();

		// The manager wakes here, before scrollRect and the fields below are set.
		AchievmentManager manager = Make("Achievements").AddComponent<AchievmentManager>();
		manager.scrollRect = Make("Scroll").AddComponent<ScrollRect>();
		manager.unlockedSprite = new Sprite { name = "unlocked" };
		SetSerializedField(manager, "AchievmentPrefab", entry);
		Sprite neutral = new Sprite { name = "neutral" }, highlight = new Sprite { name = "highlight" };
		// Items is built first and is the only list that starts open: active, highlighted, set as
		// activeButton and set as the scroll content.
		foreach (string category in new[] { "Items", "Wands" }) {
			GameObject list = Make(category);
			GameObject button = Make(category + " Button");
			bool open = category == "Items";
			list.SetActive(open);
			button.AddComponent<Image>().sprite = open ? highlight : neutral;
			AchievmentButtons buttons = button.AddComponent<AchievmentButtons>();
			buttons.achievmentList = list;
			buttons.neutral = neutral;
			buttons.highlight = highlight;
			if (open) {
				SetSerializedField(manager, "activeButton", buttons);
				// Every object here carries a RectTransform as its transform, so this is the
				// list's own transform.
				manager.scrollRect.content = list.GetComponent<RectTransform>();
			}
		}
		return manager;
	}

	public static FreePlay FreePlay() {
		// Both objects exist before FreePlay is added, so they are there when its Awake runs;
		// neither is assigned to a field here.
		Make("BackGround").AddComponent<Image>();
		Make("Notification").AddComponent<Text>();
		GameObject prefabs = Prefabs(), canvas = Make("Canvas");
		// Blow parents its copies to the blower's parent, so blown bubbles land under Canvas.
		FreePlayBubbleBlow blower = Make("Blower", canvas).AddComponent<FreePlayBubbleBlow>();
		blower.bubbles = new GameObject[Wands];
		Sprite[] bubbleSprites = Sprites("bubble", Wands);
		for (int i = 0; i < Wands; i++) {
			blower.bubbles[i] = Make("Bubble " + i, prefabs);
			blower.bubbles[i].AddComponent<Image>().sprite = bubbleSprites[i];
		}

		GameObject play = Make("FreePlay");
		// FreePlay wakes before its sounds and sprites are set; they are in place by the first
		// frame's Start.
		FreePlay free = play.AddComponent<FreePlay>();
		play.AddComponent<AdManagerUnity>();
		free.WandButtonAudio = play.AddComponent<AudioSource>();
		free.freeplayBackButtonAudios = play.AddComponent<AudioSource>();
		free.wandSprite = Sprites("wand", Wands);
		// There is one background per Achievment.Task value, so one per goal; the tests expect
		// background n at goal n.
		free.BackGroundSprite = Sprites("background", System.Enum.GetValues(typeof(Achievment.Task)).Length);
		free.wandImage = Make("Wand", canvas).AddComponent<Image>();
		return free;
	}

	// The main game: the game-over bubble (5) has a message and its own animation.
	public static GameController Game() {
		GameObject splash = Make("Splash", Prefabs());
		splash.AddComponent<Image>();
		GameController game = Make("GameController").AddComponent<GameController>();
		game.notification = Make("Notice").AddComponent<Text>();
		GameObject bubbles = Make("Bubbles");
		for (int i = 0; i < BubbleKinds.Length; i++) {
			GameObject bubble = Make("Bubble " + (i + 1), bubbles);
			// x runs -280, -200 and so on up to 280, in steps of 80.
			bubble.transform.position = new Vector3(-280 + 80 * i, 0, 0);
			bubble.AddComponent<Image>();
			bubble.AddComponent<Rigidbody>();
			BubbleManager manager = bubble.AddComponent<BubbleManager>();
			manager.Splash = splash;
			// Only kind 5, which is Bubble 5, gets the message and animation 2.
			if (BubbleKinds[i] == 5) {
				manager.ShowMessage = true;
				manager.Message = "Oh no, a thorn bubble!";
				manager.animationIndex = 2;
			}
		}
		// This matches the eight bubbles built, since nothing here counts them.
		game.numberOfBubbles = BubbleKinds.Length;
		return game;
	}
}
