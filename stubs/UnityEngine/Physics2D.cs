// Stand-in for the Unity engine: gravity, resting on the ground, circle triggers and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// The one shape: a circle around the object's world position.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (CircleCollider2D collider in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                // The point of the segment nearest the circle's centre.
                Vector3 centre = collider.transform.position;
                double along = Math.Clamp((centre.x - origin.x) * direction.x + (centre.y - origin.y) * direction.y, 0, distance);
                double x = origin.x + direction.x * along - centre.x, y = origin.y + direction.y * along - centre.y;
                if (Math.Sqrt(x * x + y * y) <= collider.radius)
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }

        static List<CircleCollider2D> Colliders()
        {
            return Object.FindObjectsOfType<CircleCollider2D>().Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Moves each body under gravity and rests it on the ground, then sends OnTriggerEnter2D on
        /// the first step a trigger pair overlaps and OnTriggerStay2D on later ones.
        /// </summary>
        internal static void Step()
        {
            List<CircleCollider2D> colliders = Colliders();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                Vector3 position = body.transform.position;
                position.x += body.velocity.x * Time.deltaTime;
                position.y += body.velocity.y * Time.deltaTime;
                CircleCollider2D shape = body.GetComponent<CircleCollider2D>();
                foreach (CircleCollider2D ground in colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null))
                {
                    Vector3 centre = ground.transform.position;
                    double reach = shape.radius + ground.radius, x = position.x - centre.x;
                    double top = centre.y + Math.Sqrt(Math.Max(reach * reach - x * x, 0));
                    if (Math.Abs(x) < reach && position.y < top && position.y > centre.y)
                    {
                        position.y = (float)top;
                        body.velocity.y = Math.Max(body.velocity.y, 0);
                    }
                }
                body.transform.position = position;
            }

            var overlapping = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Root(a.transform) != Root(b.transform)
                        && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        overlapping.Add((a, b));
                        string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Engine.Send(a.gameObject, message, b);
                        Engine.Send(b.gameObject, message, a);
                    }
                }
            }
            touching = overlapping;
        }

        static Transform Root(Transform transform)
        {
            return transform.parent is null ? transform : Root(transform.parent);
        }
    }
}
