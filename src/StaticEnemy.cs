/*
 * Drives an enemy that holds its pose as a frozen ragdoll and falls under its own gravity until it
 * lands, then turns into a live physics ragdoll when Kill is called. Start freezes the child
 * rigidbodies and disables the child colliders other than the root's. Kill undoes both, disables
 * the component so Update stops, and sets off the blood, lighting, background and sound changes.
 */
using UnityEngine;

class StaticEnemy : MonoBehaviour
{
	private Vector3 m_velocity;

	public float Gravity = 1.5f;
	public Transform BloodSpatter;
	
	private Transform m_child_model;

	public Animator Anim;
	public Animation IdleAnimation;
	public AudioSource m_death;
	public AudioSource m_music;


	void Start ()
	{
		// Passing true includes inactive children, so all their bodies are frozen; the root's own
		// rigidbody is skipped because Update sweeps with it.
		Rigidbody[] attached_rigidbodies = GetComponentsInChildren<Rigidbody>(true);
		Debug.Log("Disable rigid bodies " + attached_rigidbodies.Length);
		foreach(Rigidbody rb in attached_rigidbodies)
			if (rb != this.rigidbody)
				rb.isKinematic = true;

		Collider[] attached_colliders = GetComponentsInChildren<Collider>();
		foreach(Collider col in attached_colliders)
			if (col != this.collider)
				col.enabled = false;

		Anim.animatePhysics = true;
		m_child_model = transform.FindChild("security_guard");
	}

	public void Kill(Vector3 hit_direction)
	{
		enabled = false;
		// Adds up to 0.2 of random spread, and each body is launched at ten times this vector.
		Vector3 direction = hit_direction + 0.2f * Random.insideUnitSphere;
		
		Rigidbody[] attached_rigidbodies = GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody rb in attached_rigidbodies)
		{
			rb.isKinematic = false;
			rb.velocity = direction * 10f;
		}

		Collider[] attached_colliders = GetComponentsInChildren<Collider>();
		foreach(Collider col in attached_colliders)
			if (col != this.collider)
				col.enabled = true;

		Anim.StopPlayback();
		IdleAnimation.Stop();

		Instantiate(BloodSpatter, transform.position, Quaternion.identity);

		EnvironmentLight environment = FindObjectOfType<EnvironmentLight>();
		if (environment != null)
			environment.light.intensity = 100f;

		CameraFade fade = FindObjectOfType<CameraFade>();
		if (fade != null)
			fade.camera.backgroundColor = Color.white;

		m_death.Play();
		m_music.Play();
		Camera cam = FindObjectOfType<Camera>();
		if (cam != null)
			cam.audio.Stop();
	}

	void SetLayerRecursively(GameObject obj, int new_layer)  
	{
	  obj.layer = new_layer;
	
	  foreach (Transform child in obj.transform) 
	  {
	    obj.layer = new_layer;
	    SetLayerRecursively(child.gameObject, new_layer);
	  }
	}

	void Update ()
	{
		// With Gravity 1.5 and a 0.02 s frame, the fall speed grows by 0.03 each frame.
		m_velocity.y -= Gravity * Time.deltaTime;

		RaycastHit hit;
		Vector3 dir = new Vector3(0,m_velocity.y,0);
		dir.Normalize();
		float distance = Mathf.Abs(m_velocity.y * Time.deltaTime);
		if (rigidbody.SweepTest(dir, out hit, distance))
		{
			// Stops 0.001 short of the hit surface and zeroes the fall speed once it lands.
			distance = Mathf.Max(0, hit.distance - 0.001f);
			m_velocity.y = 0;
		}
		transform.position += dir * distance;
	}
}
