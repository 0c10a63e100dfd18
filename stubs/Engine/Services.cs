// Stand-in for the engine's services and built-in components: Time, Debug, Resources, Application,
// PlayerPrefs, Input, Screen, Random, Physics, SystemInfo, GL, WWW, WaitForSeconds, and the components
// and assets the scripts hold (Renderer, Material, Rigidbody, Collider, Collision, Camera, Light,
// Animation, AudioSource, textures, asset bundles, light probes). No renderer, physics or sound:
// what they would show or play is kept in fields the host can read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color)) { }
	}

	public static class Resources
	{
		/// <summary>A registered prefab, or a blank placeholder texture for any other path (missing art).</summary>
		public static Object Load(string path)
		{
			GameObject prefab = Engine.FindPrefab(path);
			if(prefab != null)
				return prefab;
			return new Texture2D(1, 1) { name = path };
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>ENGINE_DATA names the folder; by default a folder under the system's temp folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("ENGINE_DATA") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "parking-game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string FilePath { get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static PlayerPrefs() { Load(); }

		internal static void Load()
		{
			values.Clear();
			if(!File.Exists(FilePath))
				return;
			foreach(string line in File.ReadAllLines(FilePath))
			{
				int tab = line.IndexOf('\t');
				if(tab > 0)
					values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key)
		{
			string v;
			int n;
			return values.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
			Save();
		}

		public static string GetString(string key)
		{
			string v;
			return values.TryGetValue(key, out v) ? v : "";
		}
	}

	public enum KeyCode { None, Escape, Q }

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static int mouseState; // 0 none, 1 went down this frame, 2 went up this frame, 3 held

		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseState == 1; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseState == 2; }
		public static bool GetMouseButton(int button) { return button == 0 && (mouseState == 1 || mouseState == 3); }

		/// <summary>Mouse at GUI point (x, y), state 1 down or 2 up during the next frame.</summary>
		internal static void SetMouse(float x, float y, int state)
		{
			mousePosition = new Vector3(x, Screen.height - y, 0);
			mouseState = state;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseState = mouseState == 1 ? 3 : 0;
		}

		internal static void Clear()
		{
			keysDown.Clear();
			mouseState = 0;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Physics
	{
		/// <summary>There is no physics world here: nothing is hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			return false;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class GL
	{
		public static bool revertBackfacing;
		public static void SetRevertBackfacing(bool revert) { revertBackfacing = revert; }
	}

	public class WaitForSeconds
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// file:// reads the file; http:// does a GET through the proxy that http_proxy names, if any. The request
	/// completes before the constructor returns, so a coroutine that yields it goes on in the next frame.
	/// </summary>
	public class WWW
	{
		public string error;
		public byte[] bytes;
		public float progress = 1f;

		public WWW(string url)
		{
			try
			{
				if(url.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(url.Substring(7));
					return;
				}
				string proxy = Environment.GetEnvironmentVariable("http_proxy");
				HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
				using(HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = client.GetAsync(url).Result;
					bytes = response.Content.ReadAsByteArrayAsync().Result;
					if(!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch(Exception e)
			{
				error = (e.InnerException ?? e).Message;
				bytes = new byte[0];
			}
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(1, 1) { bytes = bytes }; } }
		public AssetBundle assetBundle { get { return error == null ? new AssetBundle { bytes = bytes } : null; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		/// <summary>The downloaded bytes, when it came from a WWW.</summary>
		public byte[] bytes;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Nothing is rendered here, so the pixels are not kept.</summary>
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class AssetBundle : Object
	{
		public byte[] bytes;

		public void Unload(bool unloadAllLoadedObjects) { bytes = null; }
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
		public Texture mainTexture;
		public Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { textureOffsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider collider) { this.collider = collider; }
	}

	public class Camera : Behaviour
	{
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;

		/// <summary>A camera looking down +z at the origin, one world unit a pixel, screen centre at the origin.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}

		public void ResetWorldToCameraMatrix() { }
		public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.identity; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The clips played, in order.</summary>
		public List<string> played = new List<string>();
		public void Play() { played.Add(clip == null ? "" : clip.name); }
		public void Play(string animation) { played.Add(animation); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class LightProbes : Object
	{
		public float[] coefficients = new float[0];
		public int count { get { return coefficients.Length / 27; } }
	}

	public static class LightmapSettings
	{
		public static LightProbes lightProbes;
	}
}
