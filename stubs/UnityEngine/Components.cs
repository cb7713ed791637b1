// Stand-in for Unity's engine (not rebuilt here): the components the scripts use. There is no physics,
// sound or renderer: each keeps what the scripts set.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {

		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class CharacterController : Collider {
	}

	public class Collision {

		public GameObject gameObject;
	}

	public class Rigidbody : Component {

		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
		}
	}

	public class Animator : Behaviour {

		Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			values [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return values.TryGetValue (name, out value) && value;
		}
	}

	public class ParticleSystem : Component {

		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class MeshRenderer : Component {

		public bool enabled = true;
	}
}
