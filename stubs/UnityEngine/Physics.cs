// Stand-in for the Unity engine: plain 2D physics. Each step a body moves by its velocity; when its box
// begins to overlap another box, a solid pair bounces and hears OnCollisionEnter2D, a pair with a trigger
// hears OnTriggerEnter2D, once until the two part. No gravity, no rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>A box of this size, scaled by its object's localScale.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        static Vector2 Size(Collider2D c) =>
            new(c.size.x * Math.Abs(c.transform.localScale.x), c.size.y * Math.Abs(c.transform.localScale.y));

        internal static void Step(float dt)
        {
            var colliders = Engine.Objects().SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            foreach (var a in colliders)
            {
                var body = a.GetComponent<Rigidbody2D>();
                if (body is null || a.destroyed) continue;
                a.transform.position += (Vector3)(body.velocity * dt);
                foreach (var b in colliders)
                {
                    if (b.gameObject == a.gameObject || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    var d = a.transform.position - b.transform.position;
                    var (sa, sb) = (Size(a), Size(b));
                    float px = (sa.x + sb.x) / 2 - Math.Abs(d.x), py = (sa.y + sb.y) / 2 - Math.Abs(d.y);
                    if (px <= 0 || py <= 0)
                    {
                        touching.Remove((a, b));
                        touching.Remove((b, a));
                        continue;
                    }
                    if (!touching.Add((a, b)) | !touching.Add((b, a))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                        continue;
                    }
                    // Bounce on the axis of least overlap: the body is moved out and sent away from the box.
                    float sx = d.x < 0 ? -1 : 1, sy = d.y < 0 ? -1 : 1;
                    if (px < py)
                    {
                        body.velocity = new(sx * Math.Abs(body.velocity.x), body.velocity.y);
                        a.transform.position += new Vector3(sx * px, 0, 0);
                    }
                    else
                    {
                        body.velocity = new(body.velocity.x, sy * Math.Abs(body.velocity.y));
                        a.transform.position += new Vector3(0, sy * py, 0);
                    }
                    Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
        }
    }
}
