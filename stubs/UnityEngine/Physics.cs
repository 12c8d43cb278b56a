// Stand-in for the engine's camera and physics: a fixed view where a screen pixel is a world unit
// and every ray runs along +z; colliders are axis-aligned boxes; no real physics.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera of the scene.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 _position)
        {
            return new Ray(new Vector3(_position.x, _position.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 _origin, Vector3 _direction)
        {
            origin = _origin;
            direction = _direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        // Hits the nearest enabled BoxCollider of an active object: its front face along +z.
        public static bool Raycast(Ray _ray, out RaycastHit _hit)
        {
            _hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.components)
                {
                    // Only BoxCollider is tested here, whereas Unity's Raycast also hits the other
                    // collider types.
                    BoxCollider box = component as BoxCollider;
                    if (box == null || !box.enabled)
                    {
                        continue;
                    }
                    Vector3 center = box.transform.position + box.center;
                    bool inside = System.Math.Abs(_ray.origin.x - center.x) <= box.size.x / 2 && System.Math.Abs(_ray.origin.y - center.y) <= box.size.y / 2;
                    float front = center.z - box.size.z / 2;
                    if (inside && front >= _ray.origin.z && front < nearest)
                    {
                        nearest = front;
                        _hit.point = new Vector3(_ray.origin.x, _ray.origin.y, front);
                        _hit.collider = box;
                    }
                }
            }
            return _hit.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public float drag;

        public void AddForce(Vector3 _force)
        {
            // The force is added to the velocity at once, as with Unity's
            // ForceMode.VelocityChange. Unity's default ForceMode.Force scales it by the physics
            // step and divides it by the mass.
            velocity = velocity + _force;
        }
    }
}
