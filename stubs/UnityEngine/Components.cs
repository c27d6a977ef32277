// Stand-in for the Unity engine: the built-in components that the scripts use. A Collider2D is a circle;
// Engine.Step moves the bodies and reports the contacts. Camera maps a fixed screen of 800 by 600 pixels,
// 50 pixels a unit, orthographically around itself.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public Vector2 position => transform.position;
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.Objects().Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - 400) / 50, (position.y - 300) / 50, position.z);
        }
    }
}
