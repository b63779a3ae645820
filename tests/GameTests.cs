/*
 * Each test loads a scene through Scenes, runs frames with Scenes.Wait, plays the touch screen
 * through EasyTouch and reads the game through easy.me, GameManager.me and objects found by name.
 * The helpers set up situations directly: Hit puts a player in a state and drops the ball on him,
 * Land drops it into a named box, and Swipe makes a vertical swipe. A fixed seed makes every
 * random roll the same on each run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the engine are global, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each part of the game, through the host's scenes and frames.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for each test, so the seed is reset before every one.
        Random.InitState(1);
    }

    static void Start(string level, int nplayer = 1)
    {
        Scenes.nplayer = nplayer;
        Scenes.Load(level);
        // One frame, so the new behaviours' Start methods have run.
        Scenes.Wait(0.02f);
    }

    static AnimationManager Player(int n) => GameObject.Find("player" + n).GetComponent<AnimationManager>();

    static string Text(string name) => GameObject.Find(name).GetComponent<EasyFontTextMesh>().Text;

    static void Swipe(float x, float dy)
    {
        // A vertical swipe starting at y 200: a positive dy is Up, a negative one Down; on a
        // screen 800 wide, x 100 is on the left half and x 600 on the right.
        EasyTouch.Swipe(new Vector2(x, 200), new Vector2(x, 200 + dy));
        Scenes.Wait(0.02f);
    }

    // Puts the player in that state and drops the ball on him, until he hits it.
    static void Hit(AnimationManager player, AnimationManager.AnimationHandle state)
    {
        player.animationState = state;
        Scenes.Wait(0.02f);
        // reachTime is cleared as a flag: a hit makes the game set it again, which ends the loop
        // below; otherwise the loop gives up after 50 frames, one second.
        easy.me.reachTime = 0;
        // From 2.5 m above the feet the ball falls 0.5 m to the top of the player's box, about
        // 0.32 s or 16 frames.
        easy.me.ball.transform.position = player.transform.position + new Vector3(0, 2.5f, 0);
        easy.me.ball.rigidbody.velocity = Vector3.zero;
        for (int frame = 0; frame < 50 && easy.me.reachTime == 0; frame++)
        {
            Scenes.Wait(0.02f);
        }
    }

    // Drops the ball onto a far corner of the named box.
    static void Land(string name)
    {
        // bounds.max is the top corner with the largest x and z; the ball starts 0.1 m inside it
        // and 0.05 m above, and at 5 m/s it falls about 0.102 m in the next 0.02 s frame, into the
        // box.
        easy.me.ball.transform.position = GameObject.Find(name).GetComponent<BoxCollider>().bounds.max + new Vector3(-0.1f, 0.05f, -0.1f);
        easy.me.ball.rigidbody.velocity = new Vector3(0, -5, 0);
        Scenes.Wait(0.02f);
    }

    [Fact]
    public void MatchStartShowsReadyThenAcceptsSwipes()
    {
        Start("Game");
        Assert.True(Vector3.Distance(easy.me.ball.transform.position, easy.me.help1.transform.position) < 0.01f);
        Scenes.Wait(0.6f);
        Assert.Equal("Ready", easy.me.txtinfo.Text);
        Assert.False(easy.me.ready);
        Assert.True(easy.me.obj_terrain2.GetComponent<BoxCollider>().bounds.Contains(easy.me.Target.transform.position));
        Scenes.Wait(1);
        Assert.Equal("", easy.me.txtinfo.Text);
        Assert.True(easy.me.ready);

        Start("Game", 2);
        Assert.True(easy.me.twoplayer);
        Assert.All(easy.me.objplayer, a => Assert.True(a.bot));
    }

    [Fact]
    public void SwipeSteersTheNearestPlayerOfItsSide()
    {
        Start("Game");
        // An inactive ball is neither moved by physics nor collides, yet its position, set by
        // hand, still decides which player is nearest.
        easy.me.ball.SetActive(false);
        easy.me.ball.transform.position = Player(2).transform.position;
        // Before the match is ready, at about 1.6 s, the swipe gives no pass; after the wait the
        // same swipe does.
        Swipe(100, 200);
        Assert.NotEqual("pass", Player(2).state);
        Scenes.Wait(1.6f);
        easy.me.ball.transform.position = Player(2).transform.position;
        Swipe(100, 200);
        Assert.Equal("pass", Player(2).state);

        Start("Game", 2);
        easy.me.ball.SetActive(false);
        Scenes.Wait(1.6f);
        easy.me.ball.transform.position = Player(4).transform.position;
        Swipe(600, -200);
        Assert.Equal("def", Player(4).state);
    }

    [Fact]
    public void HitSendsTheBallToANewTargetInTheHittersTime()
    {
        Start("Game");
        AnimationManager passer = Player(2);
        Hit(passer, passer.pass);
        Vector3 target = easy.me.Target.transform.position;
        Vector3 partner = passer.partenaire.transform.position;
        Assert.Equal(1.5f, easy.me.reachTime);
        Assert.True(Vector3.Distance(target, new Vector3(partner.x, 0, partner.z)) <= 2.5f);
        Rigidbody ball = easy.me.ball.rigidbody;
        float t = easy.me.reachTime;
        // Physics moves the ball along its exact path under gravity, so after reachTime it is on
        // the target up to rounding.
        Assert.True(Vector3.Distance(ball.transform.position + ball.velocity * t + Physics.gravity * (t * t / 2), target) < 0.01f);
        // The team 1 player nearest the target runs to it, while his partner and team 2 head to
        // their start spots.
        AnimationManager runner = easy.me.objteam1.OrderBy(a => Vector3.Distance(a.transform.position, target)).First();
        Assert.Same(easy.me.Target, runner.target);
        Assert.Same(runner.partenaire.startpos.gameObject, runner.partenaire.target);
        Assert.All(easy.me.objteam2, a => Assert.Same(a.startpos.gameObject, a.target));

        Hit(Player(1), Player(1).Service);
        Assert.Equal(3f, easy.me.reachTime);
    }

    [Fact]
    public void LandingScoresAndResetsTheRally()
    {
        Start("Game");
        Land("terrain2");
        Assert.Equal(("1-0", 1, ""), (Text("txtscore"), easy.me.service_team, Text("txtinfo")));
        Assert.Equal(easy.me.help1.transform.position, easy.me.ball.transform.position);
        Assert.Equal(Player(1).service_pos.position, Player(1).transform.position);
        // out1 spans z -50..0 a metre below the ground, so this ball lands outside team 1's court.
        Land("out1");
        Assert.Equal(("1-1", 2, "out"), (Text("txtscore"), easy.me.service_team, Text("txtinfo")));
        Land("out2");
        Assert.Equal(("2-1", 1, "out"), (Text("txtscore"), easy.me.service_team, Text("txtinfo")));
        Land("souslefillet");
        Assert.Equal(("2-2", 2, "Fault"), (Text("txtscore"), easy.me.service_team, Text("txtinfo")));
        Assert.Equal(easy.me.help2.transform.position, easy.me.ball.transform.position);
        Assert.Equal(Player(3).service_pos.position, Player(3).transform.position);
        Assert.True(Vector3.Distance(Player(1).startpos.position, Player(1).transform.position) < 0.05f);
        // A frame over the server, so that the ball enters the net's box anew.
        Scenes.Wait(0.02f);
        // With team 2 as the last hitter, the net fault now scores for team 1.
        easy.me.last_team_hit = 2;
        Land("souslefillet");
        Assert.Equal(("3-2", 1, "Fault"), (Text("txtscore"), easy.me.service_team, Text("txtinfo")));
    }

    [Fact]
    public void TenthPointEndsTheMatchAndGoesBackToTheMenu()
    {
        Start("Game");
        Scenes.Wait(1.6f);
        // One more point for team 1, which out2 gave in the scoring test, makes ten.
        easy.me.score1 = 9;
        // The match ends while the players run: each still rolls his pose.
        foreach (AnimationManager a in easy.me.objplayer)
        {
            a.onetime = true;
        }
        Land("out2");
        Animator[] bodies = easy.me.objplayer.Select(a => a.aninme).ToArray();
        string[] poses = bodies.Select(b => b.state).ToArray();
        Assert.All(poses, p => Assert.StartsWith("Base Layer.win", p));
        Assert.Contains(poses, p => p != "Base Layer.win1");
        Assert.False(easy.me.ball.activeSelf);
        Scenes.Wait(1.5f);
        Assert.Equal(poses, bodies.Select(b => b.state));
        Assert.Equal("Team Win", easy.me.txtinfo.Text);
        // About 4 s after the landing the game asks for Menu, and Wait loads it.
        Scenes.Wait(2.5f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("text0"));
    }

    [Fact]
    public void PlayerMovesReachesHisHandsAndReacts()
    {
        Start("Game");
        easy.me.ball.SetActive(false);
        AnimationManager player = Player(2);
        GameObject spot = new GameObject("spot");
        spot.transform.position = player.transform.position + new Vector3(0, 0, 0.5f);
        player.target = spot;
        player.animationState = player.Move;
        Scenes.Wait(0.02f);
        Assert.Equal("Base Layer.run", player.aninme.state);
        Scenes.Wait(0.5f);
        Assert.True(Vector3.Distance(player.transform.position, spot.transform.position) <= 0.2f);
        Assert.Equal("Idle", player.state);

        foreach ((float distance, float weight) in new[] { (1f, 1f), (1.5f, 0.5f), (2f, 0f) })
        {
            // The ball lies 1, 1.5 and 2 m to the side; the last argument compares to three
            // decimal places.
            easy.me.ball.transform.position = player.transform.position + new Vector3(distance, 0, 0);
            Scenes.Wait(0.02f);
            Assert.Equal(weight, player.main_force, 3);
        }

        // Team 2 reacts by itself; a rolled reaction holds until Idle.
        AnimationManager reacting = Player(3);
        easy.me.ball.transform.position = reacting.transform.position;
        for (int roll = 0; roll < 12; roll++)
        {
            // Twelve seeded rolls: each is reset to Idle and given two frames to react, then five
            // more frames must keep the same reaction.
            reacting.animationState = reacting.Idle;
            Scenes.Wait(0.04f);
            string rolled = reacting.state;
            Assert.Contains(rolled, new[] { "atk", "pass", "shoot", "def" });
            Scenes.Wait(0.1f);
            Assert.Equal(rolled, reacting.state);
        }
    }

    [Fact]
    public void MenuTapStepsAnOptionAndWraps()
    {
        Start("Menu");
        Scenes.Wait(1.1f);
        Assert.All(Enumerable.Range(0, GameManager.me.option.Count), i => Assert.Equal(GameManager.me.option[i].name[0], Text("text" + i)));
        // Touching empty space or the Start button leaves the options as they are.
        EasyTouch.Touch(null);
        EasyTouch.Touch(GameObject.Find("Start"));
        Assert.Equal(GameManager.me.option[1].name[0], Text("text1"));
        GameManager.choice option = GameManager.me.option[1];
        for (int tap = 1; tap <= option.name.Count; tap++)
        {
            // Option 1 has two values, so the first tap shows name[1] and the second wraps to
            // name[0].
            EasyTouch.Touch(GameObject.Find("1"));
            Assert.Equal(option.name[tap % option.name.Count], Text("text1"));
        }
        Assert.Equal(GameManager.me.option[0].name[0], Text("text0"));
    }

    [Fact]
    public void StartButtonPulses()
    {
        Start("Menu");
        Transform button = GameObject.Find("Start").transform;
        Scenes.Wait(0.5f);
        Assert.True(button.localScale.x > 1.2f);
        Scenes.Wait(0.5f);
        Assert.True(button.localScale.x < 1.05f);
    }
}
