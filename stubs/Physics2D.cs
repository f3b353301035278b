// Stand-in for the Unity engine (not Unity): plain 2D physics, boxes that move by their velocity and report contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>Degrees around the z axis; turns the object at once.</summary>
        public float rotation { set { transform.rotation = Quaternion.Euler(0, 0, value); } }

        /// <summary>For a body of mass 1: an impulse adds to the velocity at once, a force over one step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime;
            velocity = new Vector2(velocity.x + force.x * scale, velocity.y + force.y * scale);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>An upright box of the given size around its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(float minX, float minY, float maxX, float maxY)
        {
            Vector3 p = transform.position;
            return p.x - size.x / 2 < maxX && p.x + size.x / 2 > minX && p.y - size.y / 2 < maxY && p.y + size.y / 2 > minY;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 p = transform.position;
            return other.Overlaps(p.x - size.x / 2, p.y - size.y / 2, p.x + size.x / 2, p.y + size.y / 2);
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }

        internal Collision2D(Collider2D other) { collider = other; }
    }

    public static class Physics2D
    {
        static HashSet<Tuple<BoxCollider2D, BoxCollider2D>> touching = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();

        static List<BoxCollider2D> Colliders()
        {
            return World.Active<BoxCollider2D>().Where(c => c.enabled).ToList();
        }

        /// <summary>The colliders of scene objects that overlap the area between the two corners.</summary>
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
        {
            return Colliders().Where(c => c.Overlaps(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y),
                Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y))).ToArray<Collider2D>();
        }

        /// <summary>Moves each body by its velocity, then tells both objects of each pair that starts to
        /// touch: OnTriggerEnter2D where one is a trigger, else OnCollisionEnter2D.</summary>
        public static bool Simulate(float step)
        {
            foreach (Rigidbody2D body in World.Active<Rigidbody2D>().ToList())
                body.transform.position = body.transform.position + (Vector3)body.velocity * step;
            List<BoxCollider2D> all = Colliders();
            var bodies = new HashSet<BoxCollider2D>(all.Where(c => c.GetComponent<Rigidbody2D>() != null));
            var now = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (!bodies.Contains(a) && !bodies.Contains(b)) || !a.Overlaps(b)) continue;
                    var pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            touching = now;
            return true;
        }
    }
}
