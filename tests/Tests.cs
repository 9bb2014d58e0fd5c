using UnityEngine;
using Xunit;
using static Example;

public class Tests
{
	[Theory]
	[InlineData("ambient", 1, 0, 0)]
	[InlineData("puzzle", 0, 1, 0)]
	[InlineData("kill", 1, 1, 2)]
	public void TriggerEntries(string name, float started, float entered, int plays)
	{
		Level();
		AudioSource audio = Get<AudioSource>(name);
		Assert.Equal((name != "kill", started), (audio.loop, audio.volume));
		Send("OnTriggerEnter");
		Send("OnTriggerEnter");
		Assert.Equal((entered, plays), (audio.volume, audio.playedOneShots.Count));
	}

	[Fact]
	public void GuardStartsAndFalls()
	{
		StaticEnemy enemy = Level();
		Rigidbody bone = Get<Rigidbody>("security_guard");
		Assert.True(bone.isKinematic && !enemy.rigidbody.isKinematic && !bone.collider.enabled && enemy.collider.enabled && enemy.Anim.animatePhysics);
		for (int frame = 0; frame < 20; frame++)
			Send("Update");
		Assert.Equal(0.001f, enemy.transform.position.y, 5);
	}

	[Fact]
	public void GuardKilled()
	{
		StaticEnemy enemy = Level();
		enemy.Kill(new Vector3(1, 0, 0));
		Assert.All(enemy.GetComponentsInChildren<Rigidbody>(), b => Assert.True(!b.isKinematic && b.velocity.x is >= 8 and <= 12 && b.collider.enabled));
		Assert.NotNull(Get<Transform>("blood(Clone)"));
		Assert.Equal((100, Color.white), (Get<Light>("environment").intensity, Get<Camera>("camera").backgroundColor));
		Assert.True(!enemy.IdleAnimation.isPlaying && enemy.m_death.isPlaying && enemy.m_music.isPlaying && !Get<AudioSource>("camera").isPlaying);
	}

	[Fact]
	public void SpotlightShowsHalfTheKills()
	{
		StaticEnemy enemy = Level();
		Light spotlight = Get<Light>("spotlight");
		Send("Update");
		Assert.Equal(1, spotlight.intensity);
		enemy.Kill(new Vector3(1, 0, 0));
		Send("Update");
		Assert.Equal(2, spotlight.intensity);
	}
}
