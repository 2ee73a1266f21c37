using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Layout;

// Each test lays out a new scene, sets the keyboard and steps the loop; one class, so they run
// one at a time on the engine's static state.
public class Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this empties the scene (objects, pending
    /// destroys, coroutines and contacts). It also puts the axis back to 0, which the static Input
    /// would otherwise carry over from an earlier test.
    /// </summary>
    public Tests()
    {
        Host.scenes["Test"] = () => { };
        Host.Load("Test");
        Input.axes["Horizontal"] = 0;
    }

    [Fact]
    public void PlayerRunsFlipsAndJumpsOnlyFromTheGround()
    {
        var player = MakePlayer(0);
        var rb = player.GetComponent<Rigidbody2D>();
        Input.axes["Horizontal"] = -1;
        Host.Run(0.1f);
        Assert.Equal(-player.speed, rb.velocity.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Input.axes["Horizontal"] = 1;
        Host.Run(0.1f);
        Assert.Equal(player.speed, rb.velocity.x);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        // A press lasts one frame, since Host clears the pressed keys after LateUpdate.
        Input.Press(KeyCode.UpArrow);
        Host.Run(0.1f);
        Assert.Equal(player.JumpForce, rb.velocity.y);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Input.Press(KeyCode.W);
        Host.Run(0.1f);
        Assert.Equal(player.JumpForce, rb.velocity.y);
    }

    [Fact]
    public void BatChasesInsideAgroRangeAndSettlesHomeOutside()
    {
        var player = MakePlayer(3);
        var bat = Make<Bat>("Bat", 0, 0, typeof(Rigidbody2D), typeof(Animator));
        bat.player = player.transform;
        Host.Run(0.2f);
        Assert.InRange(bat.transform.position.x, 0.5f, 1f);
        Assert.Equal(-1, bat.transform.localScale.x);
        Assert.True(bat.GetComponent<Animator>().GetBool("Fly"));
        // At x = 20 the player is far off; over the next 50 frames the bat is expected back at its
        // _bat point with Fly cleared.
        player.transform.position = new Vector3(20, 0);
        Host.Run(1);
        Assert.Equal(bat._bat, bat.transform.position);
        Assert.False(bat.GetComponent<Animator>().GetBool("Fly"));
    }

    [Fact]
    public void BulletFliesAlongItsDirectionForTwoSecondsOrUntilAWall()
    {
        var bullet = Make<Bullet>("Bullet", 0, 0, typeof(Rigidbody2D));
        var walled = Make<Bullet>("Bullet", 0, 5, typeof(Rigidbody2D));
        bullet.direction = Vector2.right;
        walled.direction = Vector2.left;
        Box(bullet, .2f, .2f, true);
        Box(walled, .2f, .2f, true);
        Box(Make<Collider2D>("Wall", -1, 5), 1, 1).gameObject.tag = "Wall";
        // Walled is 1 unit from the wall but overlaps it once the gap is under 0.6 (half-widths
        // 0.1 + 0.5), so it meets the wall within the first second. In that second the other
        // bullet flies 2 units.
        Host.Run(1);
        Assert.Equal(2, bullet.transform.position.x, 0.01f);
        Assert.False(walled);
        // At 1.9 s the free bullet is still alive and at 2.1 s it is gone; Object's implicit bool
        // reads false once Host has destroyed it.
        Host.Run(0.9f);
        Assert.True(bullet);
        Host.Run(0.2f);
        Assert.False(bullet);
    }

    [Fact]
    public void DoorsLoadTheirLevelWhenThePlayerWalksIn()
    {
        Host.scenes["Next"] = () => { };
        MakePlayer(0);
        var door = Make<Doors>("Door", 2, 0);
        door.levelToLoad = "Next";
        Box(door, 1, 2, true);
        Input.axes["Horizontal"] = 1;
        // Door and player boxes overlap once the player passes x = 1 (half-widths 0.5 + 0.5);
        // LoadScene only sets Host.next, and the scene changes at the end of that frame.
        Host.Run(1);
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExitQuitsForAnObjectNamedPlayerOnly()
    {
        Box(Make<Exit>("Exit", 2, 0), 1, 1, true);
        // This object is tagged Player but named Rock; at 5 units/s it enters the exit trigger
        // after about 0.2 s, and Run returning false shows the tag alone does not quit.
        var tagged = Make<Rigidbody2D>("Rock", 0, 0);
        tagged.gameObject.tag = "Player";
        tagged.velocity = Vector2.right * 5;
        Box(tagged, 1, 1);
        Assert.False(Host.Run(1));
        MakePlayer(0);
        Input.axes["Horizontal"] = 1;
        Assert.True(Host.Run(1));
    }

    [Fact]
    public void PlantShootsOneBulletACycleFromFirePointTowardsItsFacing()
    {
        foreach (float scale in new[] { 1f, -1f })
        {
            // Each pass rebuilds the scene by hand, since the constructor runs once per test, not
            // once per pass.
            Host.Load("Test");
            var plant = MakePlant(0, 1.5f);
            // With scale -1 the FirePoint's local -0.5 becomes world +0.5, because
            // Transform.position scales a child's offset by its parent's localScale; multiplying
            // by scale below folds both cases into one range.
            plant.transform.localScale = new Vector3(scale, 1, 1);
            MakePlayer(1.5f * scale);
            Host.Run(1);
            // The bullet prefab was made with Host.Prefab and stays out of the scene, so Single
            // sees only the one copy fired so far.
            var first = Host.All<Bullet>().Single();
            Assert.Equal(-scale, first.direction.x);
            Assert.InRange(first.transform.position.x * scale, -1.5f, -1.3f);
            // After 1.6 s more there must again be exactly one bullet, and not the first: the
            // first is gone and a new one has been fired.
            Host.Run(1.6f);
            Assert.NotSame(first, Host.All<Bullet>().Single());
        }
    }

    [Fact]
    public void RinoChargesBetweenItsLimitsAndWalksBackOnlyWhenThePlayerLeaves()
    {
        var player = MakePlayer(0);
        var rino = Make<Rino>("Rino", 0, 0, typeof(Animator));
        Box(rino, 20, 2, true);
        Host.Run(1);
        Assert.Equal(-1, rino.transform.localScale.x);
        // The stone enters Rino's 20-wide trigger and then, once moved to x = 100, leaves it while
        // the player stays inside, so something other than the player leaves the trigger.
        var stone = Make<Collider2D>("Stone", 0, 0);
        Host.Run(0.1f);
        stone.transform.position = new Vector3(100, 0);
        Host.Run(1.2f);
        Assert.Equal(1, rino.transform.localScale.x);
        // Now the player leaves; after 3 s Rino is expected just inside limiteL, facing -1 with
        // Run cleared.
        player.transform.position = new Vector3(100, 0);
        Host.Run(3);
        Assert.InRange(rino.transform.position.x, rino.limiteL - 0.1f, rino.limiteL);
        Assert.Equal(-1, rino.transform.localScale.x);
        Assert.False(rino.GetComponent<Animator>().GetBool("Run"));
    }

    [Fact]
    public void SawRockAndRockLeftTurnAtEachLimit()
    {
        var saw = Make<Saw>("Saw", 0, 0, typeof(SpriteRenderer));
        var rock = Make<Rock>("Rock", 0, 0, typeof(Animator));
        var rockLeft = Make<RockLeft>("RockLeft", 0, 0, typeof(Animator));
        var seen = new List<Vector3>();
        // 200 single frames make 4 s of game time; each frame the saw's flipX must match whether
        // it moved right in that frame.
        for (int i = 0; i < 200; i++)
        {
            float before = saw.transform.position.x;
            Host.Run(0.02f);
            Assert.Equal(saw.transform.position.x > before, saw.GetComponent<SpriteRenderer>().flipX);
            seen.Add(new Vector3(saw.transform.position.x, rock.transform.position.y, rockLeft.transform.position.x));
        }
        // Each mover must reach both of its limits and may pass one by up to 0.11 before turning.
        Assert.InRange(seen.Min(p => p.x), saw.limiteL - 0.11f, saw.limiteL);
        Assert.InRange(seen.Max(p => p.x), saw.limiteR, saw.limiteR + 0.11f);
        Assert.InRange(seen.Min(p => p.y), rock.limiteD - 0.11f, rock.limiteD);
        Assert.InRange(seen.Max(p => p.y), rock.limiteU, rock.limiteU + 0.11f);
        Assert.InRange(seen.Min(p => p.z), rockLeft.limiteL - 0.11f, rockLeft.limiteL);
        Assert.InRange(seen.Max(p => p.z), rockLeft.limiteR, rockLeft.limiteR + 0.11f);
        Assert.True(rock.GetComponent<Animator>().GetBool("Down"));
        Assert.True(rockLeft.GetComponent<Animator>().GetBool("Left"));
    }

    [Fact]
    public void BulletHittingThePlayerTakesItsDamageAndIsGone()
    {
        var player = MakePlayer(0);
        var bullet = Make<Bullet>("Bullet", 2, 0, typeof(Rigidbody2D));
        bullet.direction = Vector2.left;
        Box(bullet, .2f, .2f, true);
        // The bullet reaches the player's box once x < 0.6 (half-widths 0.1 + 0.5), taking health
        // from 3 to 2.
        Host.Run(1);
        Assert.Equal(2, player.health);
        Assert.False(bullet);
    }

    [Fact]
    public void DamageHurtsOncePerContact()
    {
        var player = MakePlayer(0);
        var spikes = Make<Damage>("Spikes", 0.5f, 0);
        Box(spikes, 1, 1);
        // Both boxes are solid, so Host sends OnCollisionEnter2D only on the first overlapping
        // frame and sends no stay message: 25 frames of contact cost one point.
        Host.Run(0.5f);
        Assert.Equal(2, player.health);
        // Moving away drops the pair from Host's touching set, so coming back counts as a new
        // contact.
        spikes.transform.position = new Vector3(5, 0);
        Host.Run(0.1f);
        spikes.transform.position = new Vector3(0.5f, 0);
        Host.Run(0.1f);
        Assert.Equal(1, player.health);
    }

    [Fact]
    public void TheLastPointOfHealthReloadsTheLevelWithANewPlayer()
    {
        Host.scenes["Level"] = () => MakePlayer(0);
        Host.Load("Level");
        var player = Host.All<Player>().Single();
        player.health = 1;
        Box(Make<Damage>("Spikes", 0.5f, 0), 1, 1);
        // Health goes from 1 to 0 on first contact. The reload runs at the end of that frame and
        // destroys the old player, so its implicit bool is false, and the scene code builds a
        // fresh player.
        Host.Run(0.1f);
        Assert.False(player);
        Assert.Equal(3, Host.All<Player>().Single().health);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }
}
