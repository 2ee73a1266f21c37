// Plays the host's part that Unity and its scenes would: builds two levels in code, walks the
// player through them with the stand-in's keyboard and prints what the scripts do.
using UnityEngine;
using UnityEngine.SceneManagement;
using static Layout;

Host.scenes["Level1"] = () =>
{
    var player = MakePlayer(0);
    var bat = Make<Bat>("Bat", 5, 2, typeof(Rigidbody2D), typeof(Animator));
    bat.player = player.transform;
    bat._bat = bat.transform.position;
    bat.moveSpeed = 3;
    var saw = Make<Saw>("Saw", 10, 0, typeof(SpriteRenderer), typeof(Damage));
    (saw.limiteL, saw.limiteR) = (8, 12);
    Box(saw, 1, 1);
    var rock = Make<Rock>("Rock", 14, 2.5f, typeof(Animator));
    (rock.limiteD, rock.limiteU) = (1.5f, 3.5f);
    var rockLeft = Make<RockLeft>("RockLeft", 16, 2.5f, typeof(Animator));
    (rockLeft.limiteL, rockLeft.limiteR) = (15, 17);
    MakePlant(22, 1.5f);
    Box(Make<Collider2D>("Wall", 19, 1.5f), .5f, 1).gameObject.tag = "Wall";
    var rino = Make<Rino>("Rino", 30, 0, typeof(Animator));
    (rino.limiteL, rino.limiteR) = (27, 33);
    Box(rino, 4, 2, true);
    var door = Make<Doors>("Door", 38, 0);
    door.levelToLoad = "Level2";
    Box(door, 1, 2, true);
};
// With no gravity a jump rises for good, so the exit is a tall column.
Host.scenes["Level2"] = () =>
{
    MakePlayer(0);
    Box(Make<Exit>("Exit", 5, 10), 1, 40, true);
};

Host.Load("Level1");
Console.WriteLine("loaded Level1");
Input.axes["Horizontal"] = 1;
for (string scene = "Level1"; Time.time < 20;)
{
    bool quit = Host.Run(0.3f);
    if (SceneManager.GetActiveScene().name != scene)
    {
        scene = SceneManager.GetActiveScene().name;
        Console.WriteLine($"loaded {scene}");
        Input.Press(KeyCode.W);
    }
    var player = Host.All<Player>().Single();
    var others = Host.All<MonoBehaviour>().Where(s => s != player && s is not Damage);
    Console.WriteLine($"{Time.time:F2}s {scene}: Player {(Vector2)player.transform.position} health {player.health} | "
        + string.Join(" ", others.Select(s => $"{s.gameObject.name} {(Vector2)s.transform.position}")));
    if (quit)
    {
        Console.WriteLine("quit");
        break;
    }
}
