/*
 * Each frame sets this light to half the kill count in whole numbers, adding one kill once the
 * enemy is disabled; with no enemy the light is 0.
 */
using UnityEngine;

public class StaticEnemySpotlight : MonoBehaviour
{
	public void Update()
	{
		KillCount kills = GameObject.FindObjectOfType<KillCount>();
		StaticEnemy enemy = GameObject.FindObjectOfType<StaticEnemy>();

		if (enemy == null)
			light.intensity = 0;
		else
		{
		int k = (kills != null ? kills.Kills : 0) + (enemy.enabled ? 0 : 1);
		light.intensity = k / 2; 
		}
	}
}
