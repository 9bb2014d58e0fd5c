using UnityEngine;
using Xunit;
using static Example;

public class Tests
{
	[Fact]
	public void ExampleLevelShowsEachJob()
	{
		System.IO.StringWriter output = new();
		System.Console.SetOut(output);
		Main();
		Assert.Matches(@"Guard at 0\.001 in 14 frames, spotlight 1, volumes 0 1, kill plays 2\s+Killed: speed (8|9|1[0-2]), spotlight 2", output.ToString());
	}

	[Fact]
	public void StartReadiesMusicAndGuard()
	{
		StaticEnemy enemy = Level();
		Rigidbody bone = Get<Rigidbody>("security_guard");
		Assert.Equal((true, true, 0), (Get<AudioSource>("ambient").loop, Get<AudioSource>("puzzle").loop, Get<AudioSource>("puzzle").volume));
		Assert.True(bone.isKinematic && !enemy.rigidbody.isKinematic && !bone.collider.enabled && enemy.collider.enabled && enemy.Anim.animatePhysics);
	}

	[Fact]
	public void GuardKilled()
	{
		StaticEnemy enemy = Level();
		enemy.Kill(new Vector3(1, 0, 0));
		Assert.All(enemy.GetComponentsInChildren<Rigidbody>(), b => Assert.True(!b.isKinematic && b.collider.enabled));
		Assert.Equal((100, Color.white, enemy.transform.position), (Get<Light>("camera").intensity, Get<Camera>("camera").backgroundColor, Get<Transform>("blood(Clone)").position));
		Assert.True(!enemy.IdleAnimation.isPlaying && enemy.m_death.isPlaying && enemy.m_music.isPlaying && !Get<AudioSource>("camera").isPlaying);
	}

	[Theory]
	[InlineData(false, 0, typeof(StaticEnemy))]
	[InlineData(true, 0, typeof(KillCount))]
	[InlineData(true, 2, typeof(EnvironmentLight), typeof(CameraFade), typeof(Camera))]
	public void LevelWithoutAPart(bool kill, float spotlight, params System.Type[] without)
	{
		StaticEnemy enemy = Level(without);
		if (kill)
			enemy.Kill(new Vector3(1, 0, 0));
		Send("Update");
		Assert.Equal(spotlight, Get<Light>("spotlight").intensity);
	}
}
