/*
 * xUnit tests that build the example level with Example's helpers. They check the printed output
 * of Main and the component state after Start, after a kill, and in levels that are missing parts.
 * Each test rebuilds the shared static scene. Time.deltaTime is a global static, so the value set
 * in one test stays in force for the tests after it.
 */
using UnityEngine;
using Xunit;
using static Example;

public class Tests
{
	[Theory]
	[InlineData(0.02f, 84)]
	[InlineData(0.01f, 167)]
	public void ExampleLevelShowsEachJob(float frameTime, int frames)
	{
		// The frame time changes how many Updates the guard needs before it settles.
		Time.deltaTime = frameTime;
		System.IO.StringWriter output = new();
		// Main prints through Console, so swapping Console.Out captures its text for the regex.
		System.Console.SetOut(output);
		Main();
		// The kill speed is accepted anywhere from 8 to 12 rather than as one exact value.
		Assert.Matches($@"Guard at 0\.000\d+ in {frames} frames, spotlight 1, volumes 0 1, kill plays 2\s+Killed: speed (8|9|1[0-2]), spotlight 2", output.ToString());
	}

	[Fact]
	public void StartReadiesMusicAndGuard()
	{
		StaticEnemy enemy = Level();
		Rigidbody bone = Get<Rigidbody>("security_guard");
		Assert.Equal((true, true, 0), (Get<AudioSource>("ambient").loop, Get<AudioSource>("puzzle").loop, Get<AudioSource>("puzzle").volume));
		// The child's body is expected to be kinematic with its collider off, while the guard's
		// own body and collider stay live.
		Assert.True(bone.isKinematic && !enemy.rigidbody.isKinematic && !bone.collider.enabled && enemy.collider.enabled && enemy.Anim.animatePhysics);
	}

	[Fact]
	public void GuardKilled()
	{
		StaticEnemy enemy = Level();
		enemy.Kill(new Vector3(1, 0, 0));
		Assert.All(enemy.GetComponentsInChildren<Rigidbody>(), b => Assert.True(!b.isKinematic && b.collider.enabled));
		// The blood clone is expected at the guard's own position.
		Assert.Equal((100, Color.white, enemy.transform.position), (Get<Light>("camera").intensity, Get<Camera>("camera").backgroundColor, Get<Transform>("blood(Clone)").position));
		Assert.True(!enemy.IdleAnimation.isPlaying && enemy.m_death.isPlaying && enemy.m_music.isPlaying && !Get<AudioSource>("camera").isPlaying);
	}

	[Theory]
	[InlineData(0, typeof(StaticEnemy))]
	[InlineData(0, typeof(KillCount))]
	[InlineData(2, typeof(EnvironmentLight), typeof(CameraFade), typeof(Camera))]
	public void LevelWithoutAPart(float spotlight, params System.Type[] without)
	{
		// Without StaticEnemy, Level returns null and the null-conditional call skips Kill. The
		// spotlight is then expected at 0, also 0 without KillCount, and 2 when the camera parts
		// are dropped.
		Level(without)?.Kill(new Vector3(1, 0, 0));
		Send("Update");
		Assert.Equal(spotlight, Get<Light>("spotlight").intensity);
	}
}
