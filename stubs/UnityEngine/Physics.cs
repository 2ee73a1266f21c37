// Stand-in for the Unity engine: 2D bodies and box colliders, with no gravity and no collision
// response; Host moves the bodies and sends the contact messages each physics step.
namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2? target;

        public void MovePosition(Vector2 position) => target = position;

        // Mass is 1, so an impulse adds to velocity as it is.
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    // A box of size, centred on its object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = (Vector2)transform.position - (Vector2)other.transform.position;
            return MathF.Abs(d.x) * 2 < size.x + other.size.x && MathF.Abs(d.y) * 2 < size.y + other.size.y;
        }

        internal bool Touches(Vector2 point, float radius)
        {
            Vector2 d = point - (Vector2)transform.position;
            float dx = MathF.Max(MathF.Abs(d.x) - size.x / 2, 0), dy = MathF.Max(MathF.Abs(d.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Host.All<Collider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches(point, radius));
    }
}
