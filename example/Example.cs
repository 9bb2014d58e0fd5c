using System.Linq;
using UnityEngine;
using static System.Console;

static class Example
{
	public static StaticEnemy Level()
	{
		Object.NewScene();
		new GameObject("ambient", typeof(AudioSource), typeof(AmbMusic));
		new GameObject("puzzle", typeof(AudioSource), typeof(Puzzle));
		new GameObject("kill", typeof(AudioSource), typeof(Kill)).GetComponent<Kill>().kill = new AudioClip();
		new GameObject("camera", typeof(Camera), typeof(CameraFade), typeof(AudioSource)).GetComponent<AudioSource>().Play();
		new GameObject("environment", typeof(Light), typeof(EnvironmentLight));
		new GameObject("spotlight", typeof(Light), typeof(StaticEnemySpotlight), typeof(KillCount)).GetComponent<KillCount>().Kills = 3;
		new GameObject("floor", typeof(Collider));
		GameObject guard = new GameObject("guard", typeof(Rigidbody), typeof(Collider), typeof(Animator), typeof(Animation), typeof(AudioSource), typeof(AudioSource), typeof(StaticEnemy));
		guard.transform.position = new Vector3(0, 2, 0);
		new GameObject("security_guard", typeof(Rigidbody), typeof(Collider)).transform.parent = guard.transform;
		StaticEnemy enemy = guard.GetComponent<StaticEnemy>();
		AudioSource[] sounds = enemy.GetComponentsInChildren<AudioSource>();
		enemy.BloodSpatter = new GameObject("blood").transform;
		enemy.Anim = guard.GetComponent<Animator>();
		enemy.IdleAnimation = guard.GetComponent<Animation>();
		enemy.m_death = sounds[0];
		enemy.m_music = sounds[1];
		Send("Start");
		return enemy;
	}

	public static void Send(string message) => System.Array.ForEach(Object.FindObjectsOfType<Transform>(), t => t.gameObject.SendMessage(message));

	public static T Get<T>(string name) => Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject.GetComponent<T>();

	public static void Main()
	{
		StaticEnemy enemy = Level();
		for (float y = 0; y != enemy.transform.position.y; Send("Update"))
			y = enemy.transform.position.y;
		Send("OnTriggerEnter");
		Send("OnTriggerEnter");
		WriteLine($"Guard at {enemy.transform.position.y}, spotlight {Get<Light>("spotlight").intensity}, volumes {Get<AudioSource>("ambient").volume} {Get<AudioSource>("puzzle").volume}, kill plays {Get<AudioSource>("kill").playedOneShots.Count}");
		enemy.Kill(new Vector3(1, 0, 0));
		Send("Update");
		WriteLine($"Killed: speed {enemy.rigidbody.velocity.x:0.0}, spotlight {Get<Light>("spotlight").intensity}");
	}
}
