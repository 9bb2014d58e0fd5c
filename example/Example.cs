/*
 * Builds a small scene of GameObjects carrying the game's scripts, wires the guard's references,
 * and drives the scripts by broadcasting Unity message names to every object. Level clears the
 * shared static scene first, so each call replaces the scene that came before. Main lets the guard
 * fall until it settles, sends two trigger messages, prints the resulting state, then kills the
 * guard and prints again.
 */
using System.Linq;
using UnityEngine;
using static System.Console;

static class Example
{
	public static StaticEnemy Level(params System.Type[] without)
	{
		Object.NewScene();
		// Any type listed in without is dropped, so a caller can build the level minus a
		// component. The name given here becomes the name of the object and of every component on
		// it, and Get matches on that name.
		GameObject Make(string name, params System.Type[] types) => new(name, types.Where(t => !without.Contains(t)).ToArray());
		Make("ambient", typeof(AudioSource), typeof(AmbMusic));
		Make("puzzle", typeof(AudioSource), typeof(Puzzle));
		Make("kill", typeof(AudioSource), typeof(Kill)).GetComponent<Kill>().kill = new AudioClip();
		// The camera's sound is started before Start runs, and GuardKilled expects it to be
		// stopped after Kill.
		Make("camera", typeof(Camera), typeof(CameraFade), typeof(AudioSource), typeof(Light), typeof(EnvironmentLight)).GetComponent<AudioSource>().Play();
		// If KillCount is left out, GetComponent gives null and the null-conditional assignment is
		// skipped.
		Make("spotlight", typeof(Light), typeof(StaticEnemySpotlight), typeof(KillCount)).GetComponent<KillCount>()?.Kills = 3;
		Make("floor", typeof(Collider));
		// The guard carries two AudioSources, and their order here decides which one becomes the
		// death sound and which the music.
		GameObject guard = Make("guard", typeof(Rigidbody), typeof(Collider), typeof(Animator), typeof(Animation), typeof(AudioSource), typeof(AudioSource), typeof(StaticEnemy));
		guard.transform.position = new Vector3(0, 2, 0);
		Make("security_guard", typeof(Rigidbody), typeof(Collider)).transform.parent = guard.transform;
		StaticEnemy enemy = guard.GetComponent<StaticEnemy>();
		// The guard's own components come first, then its children's. The child security_guard has
		// no AudioSource, so sounds[0] and sounds[1] are the guard's two sources in creation
		// order.
		AudioSource[] sounds = guard.transform.GetComponentsInChildren<AudioSource>();
		// With StaticEnemy left out, enemy is null, these assignments are skipped and Level
		// returns null.
		enemy?.BloodSpatter = Make("blood").transform;
		enemy?.Anim = guard.GetComponent<Animator>();
		enemy?.IdleAnimation = guard.GetComponent<Animation>();
		enemy?.m_death = sounds[0];
		enemy?.m_music = sounds[1];
		// Start goes out only after the fields above are set, so the scripts see them when they
		// start.
		Send("Start");
		return enemy;
	}

	/// <summary>
	/// Every object has exactly one Transform, so each object gets the message once, in creation
	/// order. Objects created while the message is being sent miss this pass.
	/// </summary>
	public static void Send(string message) => System.Array.ForEach(Object.FindObjectsOfType<Transform>(), t => t.gameObject.SendMessage(message));

	/// <summary>
	/// First throws when no object has that name, and GetComponent gives null when the object lacks
	/// T.
	/// </summary>
	public static T Get<T>(string name) => Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject.GetComponent<T>();

	public static void Main()
	{
		StaticEnemy enemy = Level();
		int frames = 0;
		// Trace: y starts at 0 while the guard is at 2, so the body runs. Each pass stores the
		// current height, then sends one Update and counts it. The loop ends once an Update leaves
		// the height unchanged. The test expects 84 frames at a frame time of 0.02.
		for (float y = 0; y != enemy.transform.position.y; frames++, Send("Update"))
			y = enemy.transform.position.y;
		// Sent twice; the test expects the kill sound to record two one-shots.
		Send("OnTriggerEnter");
		Send("OnTriggerEnter");
		WriteLine($"Guard at {enemy.transform.position.y} in {frames} frames, spotlight {Get<Light>("spotlight").intensity}, volumes {Get<AudioSource>("ambient").volume} {Get<AudioSource>("puzzle").volume}, kill plays {Get<AudioSource>("kill").playedOneShots.Count}");
		enemy.Kill(new Vector3(1, 0, 0));
		Send("Update");
		WriteLine($"Killed: speed {enemy.rigidbody.velocity.x:0}, spotlight {Get<Light>("spotlight").intensity}");
	}
}
