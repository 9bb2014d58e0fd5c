/*
 * A MonoBehaviour holding only a public kill count, which Level sets to 3.
 */
using UnityEngine;

public class KillCount : MonoBehaviour
{
	public int Kills;
}
