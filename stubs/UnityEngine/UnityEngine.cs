// Stand-in for the Unity engine, not the engine itself: only the UnityEngine members that src/ calls,
// a frame loop that sends the scripts their messages (Engine), taps fed in by the host, and a text
// "screen" that lists what OnGUI drew in the last frame. Nothing is rendered; textures are blank.
// Objects made while a level loads belong to it; the others last across loads (as DontDestroyOnLoad).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	/// <summary>
	/// Removes a GameObject from the list at once and ignores any other object; Unity's
	/// DestroyObject waits for the end of the frame and also destroys components.
	/// </summary>
	public static void DestroyObject(Object obj){
		if(obj is GameObject go) Engine.objects.Remove(go);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
	internal bool started;
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal bool active = true, level;
	internal List<Component> components = new List<Component>();
	public GameObject(string name){
		this.name = name;
		level = Engine.loading;
		Engine.objects.Add(this);
		transform = AddComponent<Transform>();
	}
	public bool activeSelf => active;
	public void SetActive(bool value){ active = value; }
	public T AddComponent<T>() where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		Engine.Send(component, "Awake");
		return component;
	}
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// A tag that is not defined gives null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
}

// No hierarchy: position is the world position of a root object, localPosition that of a child.
public class Transform : Component {
	public Vector3 position, localPosition;
	public Quaternion localRotation;
	Vector3 euler;
	public Vector3 eulerAngles {
		get => euler;
		set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
	}
	static float Wrap(float angle) => (angle % 360 + 360) % 360;
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y){ this.x = x; this.y = y; }
	public float magnitude => MathF.Sqrt(x * x + y * y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
}

public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	public static Quaternion identity => Euler(0, 0, 0);
	// Turns about z, then x, then y, the order in which Euler angles apply.
	public static Vector3 operator *(Quaternion q, Vector3 v){
		float d = MathF.PI / 180, x = q.eulerAngles.x * d, y = q.eulerAngles.y * d, z = q.eulerAngles.z * d;
		v = new Vector3(v.x * MathF.Cos(z) - v.y * MathF.Sin(z), v.x * MathF.Sin(z) + v.y * MathF.Cos(z), v.z);
		v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
		return new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1){ this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1);
	public static Color black => new Color(0, 0, 0);
	public static Color red => new Color(1, 0, 0);
	public static Color yellow => new Color(1, 1, 0);
	public static Color operator *(Color p, Color q) => new Color(p.r * q.r, p.g * q.g, p.b * q.b, p.a * q.a);
	/// <summary>
	/// Names the four listed colours and otherwise prints rgba with two decimals; Unity prints RGBA
	/// with three.
	/// </summary>
	public override string ToString(){
		foreach(var (color, name) in new[]{ (white, "white"), (black, "black"), (red, "red"), (yellow, "yellow") })
			if(Equals(color)) return name;
		return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
	}
}

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D(int width, int height){ this.width = width; this.height = height; }
}

public class AudioSource : Component {
	public float volume = 1;
}

public class Animation : Component {
	public string playing;
	/// <summary>
	/// Any name is taken and recorded and nothing plays; Unity's Play returns false for a clip that
	/// doesn't exist.
	/// </summary>
	public void Play(string animation){ playing = animation; }
}

public class GUIStyleState {
	public Color textColor = Color.white;
}

public class GUIStyle {
	public int fontSize;
	public FontStyle fontStyle;
	public TextAnchor alignment;
	public GUIStyleState normal = new GUIStyleState();
}

public class GUISkin {
	public GUIStyle label = new GUIStyle(), button = new GUIStyle();
}

public enum FontStyle { Normal, Bold, BoldAndItalic }
public enum TextAnchor { UpperLeft, MiddleCenter }

public static class GUI {
	public static GUISkin skin = new GUISkin();
	public static Color color = Color.white;
	public static bool changed;
	internal static Vector2? click;

	static void Draw(string kind, string what, Rect rect, GUIStyle style = null){
		Color shown = style == null ? color : color * style.normal.textColor;
		Engine.screen.Add(kind + " \"" + what.Replace("\n", "\\n") + "\" " + rect + (shown.Equals(Color.white) ? "" : " " + shown));
	}
	static bool Clicked(Rect rect){
		if(click is Vector2 p && rect.Contains(p)){ click = null; return true; }
		return false;
	}
	public static void Box(Rect position, string text) => Draw("Box", text, position);
	public static void Label(Rect position, string text) => Draw("Label", text, position, skin.label);
	public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image.name, position);
	public static bool Button(Rect position, string text) => Button(position, text, skin.button);
	/// <summary>
	/// Returns true in the tap's MouseDown pass when the tap falls inside the rect, and the first
	/// such control spends the click; Unity's Button answers on release.
	/// </summary>
	public static bool Button(Rect position, string text, GUIStyle style){ Draw("Button", text, position, style); return Clicked(position); }
	public static bool Button(Rect position, Texture image){ Draw("Button", image.name, position); return Clicked(position); }
	public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue){
		if(click is Vector2 p && position.Contains(p)){
			click = null;
			value = leftValue + (p.x - position.x) / position.width * (rightValue - leftValue);
			changed = true;
		}
		Draw("HorizontalSlider", value.ToString("0.##", CultureInfo.InvariantCulture), position);
		return value;
	}
}

public enum EventType { MouseDown, Repaint }
public class Event {
	public static Event current = new Event();
	public EventType type;
}

public static class Screen {
	/// <summary>
	/// Fixed size here, unlike Unity, which reports the device's screen.
	/// </summary>
	public static int width = 800, height = 480;
}

public static class Time {
	/// <summary>
	/// deltaTime is a constant 0.02 s a frame; in Unity it is the measured time of the last frame.
	/// </summary>
	public static float time, deltaTime = 0.02f;
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
}

// Kept in a plain file of key=value lines, so that settings last from one start to the next.
public static class PlayerPrefs {
	public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, string> Load() => File.Exists(path)
		? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
		: new Dictionary<string, string>();
	/// <summary>
	/// Each set rewrites the file at once, where Unity writes on Save or on quit.
	/// </summary>
	static void Set(string key, string value){
		var prefs = Load();
		prefs[key] = value;
		File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
	}
	public static int GetInt(string key) => Load().TryGetValue(key, out var v) ? int.Parse(v) : 0;
	public static void SetInt(string key, int value) => Set(key, value.ToString());
	public static float GetFloat(string key, float defaultValue) => Load().TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
	public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
}

public static class Application {
	public static void LoadLevel(string name){ Engine.log.Add("LoadLevel " + name); Engine.pending = name; }
	/// <summary>
	/// Only logs the address; nothing opens.
	/// </summary>
	public static void OpenURL(string url) => Engine.log.Add("OpenURL " + url);
	public static void Quit(){ Engine.log.Add("Quit"); Engine.quit = true; }
}

public enum TouchPhase { Began, Moved, Stationary }

public struct Touch {
	public Vector2 position, deltaPosition;
	public TouchPhase phase;
}

public static class Input {
	public static Touch[] touches = new Touch[0];
	public static int touchCount => touches.Length;
}

// The host's side: the frame loop, the taps it feeds in (x, y from the top left, as on the screen) and what it shows.
public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	public static List<string> screen = new List<string>(), log = new List<string>();
	public static string[] levels = new string[0];
	public static Action<string> buildLevel;
	public static bool quit;
	internal static bool loading;
	internal static string pending;

	public static void Reset(){
		objects.Clear(); screen.Clear(); log.Clear();
		quit = false; pending = null; Time.time = 0; GUI.skin = new GUISkin();
	}

	internal static void Send(Component component, string message, params object[] args){
		if(component is MonoBehaviour)
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static IEnumerable<MonoBehaviour> Behaviours() =>
		objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => b.gameObject.active && objects.Contains(b.gameObject));

	// OnGUI runs once for a tap's event, if there is one, then once to repaint: the screen is the repaint.
	static void Gui(EventType type){
		Event.current.type = type;
		foreach(var b in Behaviours()){ GUI.changed = false; GUI.color = Color.white; Send(b, "OnGUI"); }
	}

	public static void Frame(params Touch[] touches){
		Time.time += Time.deltaTime;
		Input.touches = touches;
		GUI.click = touches.Where(t => t.phase == TouchPhase.Began).Select(t => (Vector2?)new Vector2(t.position.x, Screen.height - t.position.y)).FirstOrDefault();
		foreach(var b in Behaviours().Where(b => !b.started)){ b.started = true; Send(b, "Start"); }
		// FixedUpdate runs exactly once a frame here; Unity runs it zero or more times to keep a
		// fixed step.
		foreach(var b in Behaviours()) Send(b, "FixedUpdate");
		foreach(var b in Behaviours()) Send(b, "Update");
		if(GUI.click != null){ Gui(EventType.MouseDown); GUI.click = null; }
		screen.Clear();
		Gui(EventType.Repaint);
		Input.touches = new Touch[0];
		if(pending == null) return;
		string level = pending;
		pending = null;
		objects.RemoveAll(o => o.level);
		loading = true;
		buildLevel?.Invoke(level);
		loading = false;
		// Sent with the level's index in the levels list, or -1 if the name is not in it.
		foreach(var b in Behaviours()) Send(b, "OnLevelWasLoaded", Array.IndexOf(levels, level));
	}

	static Touch At(float x, float y, TouchPhase phase) => new Touch { position = new Vector2(x, Screen.height - y), phase = phase };
	static int Frames(float seconds) => (int)MathF.Round(seconds / Time.deltaTime);

	public static void Tap(float x, float y) => Frame(At(x, y, TouchPhase.Began));
	public static void Hold(float x, float y, float seconds){
		Frame(At(x, y, TouchPhase.Began));
		for(int i = 1; i < Frames(seconds); i++) Frame(At(x, y, TouchPhase.Stationary));
	}
	public static void Drag(float x, float y, float dx, float dy){
		Touch touch = At(x, y, TouchPhase.Moved);
		touch.deltaPosition = new Vector2(dx, -dy);
		Frame(touch);
	}
	public static void Wait(float seconds){
		for(int i = 0; i < Frames(seconds); i++) Frame();
	}
}

}
