// Stand-in for Unity's engine (not rebuilt here): the plain types, UI components and scene loading
// that the game's scripts call.
using System.IO;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
	}

	public class Sprite : Object {
	}

	// There is no physics step: a force only adds to the velocity.
	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce(float x, float y, float z) {
			velocity = new Vector3(velocity.x + x, velocity.y + y, velocity.z + z);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
		public void Stop() {
			isPlaying = false;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class SerializeField : System.Attribute {
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Application {
		static string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "BubbleGame");

		// A folder that lasts between runs; the host may point it elsewhere.
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(path).FullName; }
			set { path = value; }
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text;
	}

	public class ScrollRect : Component {
		public RectTransform content;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// For the host: the scene last asked for, which the host then builds.
		public static string requestedScene { get; private set; }

		// As in Unity, the current scene's objects go.
		public static void LoadScene(string sceneName) {
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null) go.Remove();
			requestedScene = sceneName;
			Debug.Log("Scene asked for: " + sceneName);
		}
	}
}
