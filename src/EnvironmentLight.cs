/*
 * A MonoBehaviour that declares nothing; it only adds its type.
 */
using UnityEngine;

public class EnvironmentLight : MonoBehaviour
{
}
