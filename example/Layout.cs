using UnityEngine;

// Lays out objects in code as a scene would, for the example and the tests.
public static class Layout
{
    // A new object at (x, y) with the given components, then T.
    public static T Make<T>(string name, float x, float y, params Type[] components) where T : Component
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y);
        foreach (var c in components) g.AddComponent(c);
        return g.AddComponent<T>();
    }

    // Sets the size of the object's box collider, adding one where it has none.
    public static Collider2D Box(Component c, float width, float height, bool trigger = false)
    {
        var box = c.GetComponent<Collider2D>() ?? c.gameObject.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static void Child(Component parent, string name, float x, float y)
    {
        var child = new GameObject(name).transform;
        child.parent = parent.transform;
        child.localPosition = new Vector3(x, y);
    }

    // The player, with the ground under its feet on layer 3.
    public static Player MakePlayer(float x)
    {
        Box(Make<Collider2D>("Ground", x, -1), 100, 1).gameObject.layer = 3;
        var player = Make<Player>("Player", x, 0, typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource));
        player.gameObject.tag = "Player";
        player.pisoLayer = 1 << 3;
        Box(player, 1, 1);
        Child(player, "Playerplain", 0, -0.5f);
        return player;
    }

    // A plant above the path, with a FirePoint and a bullet prefab.
    public static Plant MakePlant(float x, float y)
    {
        var bullet = Host.Prefab("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        Box(bullet.AddComponent<Bullet>(), .2f, .2f, true);
        var plant = Make<Plant>("Plant", x, y, typeof(Animator));
        plant.bulletPrefab = bullet;
        Box(plant, 6, 4, true);
        Child(plant, "FirePoint", -0.5f, 0);
        return plant;
    }
}
