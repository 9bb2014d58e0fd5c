// A plain stand-in of the engine: only what the scripts and their host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	protected static List<Component> scene = new();
	public string name;
	public static void NewScene() => scene.Clear();
	public static T[] FindObjectsOfType<T>() => scene.OfType<T>().ToArray();
	public static T FindObjectOfType<T>() => scene.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Unity clones the original's components and applies the rotation. Here the clone is a new
	/// object holding only a Transform at the given position, and that Transform is returned.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
		new GameObject(original.name + "(Clone)") { transform = { position = position } }.transform;
}

public class GameObject : Object
{
	internal List<Component> components = new();
	public int layer;
	public Transform transform => GetComponent<Transform>();

	public GameObject(string name, params Type[] types)
	{
		this.name = name;
		foreach (Type type in types.Prepend(typeof(Transform)))
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			scene.Add(c);
		}
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string methodName)
	{
		// A message that no component handles is dropped silently here, whereas Unity by default
		// logs an error when there is no receiver.
		foreach (Component c in components)
			if (c is not Behaviour { enabled: false })
				c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(c, null);
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public Light light => gameObject.GetComponent<Light>();
	public Camera camera => gameObject.GetComponent<Camera>();
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public Collider collider => gameObject.GetComponent<Collider>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
		gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position;
	internal IEnumerable<Transform> children => scene.OfType<Transform>().Where(t => t.parent == this);
	public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
	public IEnumerator<Transform> GetEnumerator() => children.GetEnumerator();
}

public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class Collider : Behaviour { }
public class AudioClip : Object { }
public class Light : Behaviour { public float intensity; }
public class Camera : Behaviour { public Color backgroundColor; }
public class Animator : Behaviour { public bool animatePhysics; public void StopPlayback() { } }
public class Animation : Behaviour { public bool isPlaying = true; public void Stop() => isPlaying = false; }

public class AudioSource : Behaviour
{
	public bool loop, isPlaying;
	public float volume = 1;
	public List<AudioClip> playedOneShots = new();
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip) => playedOneShots.Add(clip);
}

public struct RaycastHit { public float distance; }

public class Rigidbody : Component
{
	public bool isKinematic;
	public Vector3 velocity;
	/// <summary>
	/// Unlike Unity's collider sweep, this stub measures only the vertical gap to the nearest
	/// enabled collider at or below it on another object. It reports a hit only for a downward
	/// direction.
	/// </summary>
	public bool SweepTest(Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		hit.distance = scene.OfType<Collider>().Where(c => c.enabled && c.gameObject != gameObject)
			.Select(c => transform.position.y - c.transform.position.y).Where(d => d >= 0).Append(float.MaxValue).Min();
		return direction.y < 0 && hit.distance <= maxDistance;
	}
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator *(float f, Vector3 a) => a * f;
	public float sqrMagnitude => x * x + y * y + z * z;
	public void Normalize() { if (sqrMagnitude > 0) this *= 1 / MathF.Sqrt(sqrMagnitude); }
}

public struct Quaternion { public static Quaternion identity; }
public record struct Color(float r, float g, float b) { public static Color white => new(1, 1, 1); }
public static class Time { public static float deltaTime = 0.02f; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Mathf { public static float Abs(float f) => Math.Abs(f); public static float Max(float a, float b) => Math.Max(a, b); }

public static class Random
{
	static float Next() => System.Random.Shared.NextSingle() * 2 - 1;
	public static Vector3 insideUnitSphere => new Vector3(Next(), Next(), Next()) is var p && p.sqrMagnitude <= 1 ? p : insideUnitSphere;
}
