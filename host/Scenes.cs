/*
 * Load clears every object and coroutine, records the level through Application.LoadLevel, then
 * builds the Game or Menu scene from code, placing boxes, markers and components by hand. Wait
 * advances the engine one 0.02 s frame at a time and, after each frame, compares
 * Application.loadedLevelName with the level it built, reloading when game code has asked for
 * another. Texts reads the active text meshes in creation order. nplayer must be set before Load,
 * since only Game reads it.
 */
using System;
using System.Linq;
using UnityEngine;

// Unity's part beside the engine: builds the Menu and Game scenes in code, as Unity would load
// them, runs their frames and loads the level that the game asks for.
public static class Scenes
{
    public const int FramesPerSecond = 50;
    public static int nplayer = 1;
    static string level;

    public static void Load(string name)
    {
        // Unloading first sends OnDisable and OnDestroy to the old objects and drops their
        // coroutines, so nothing of the previous scene runs in the new one.
        Engine.Unload();
        Application.LoadLevel(name);
        level = name;
        if (name == "Game")
        {
            Game();
        }
        else
        {
            Menu();
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded to the nearest whole: 0.6 s runs 30 frames and a wait under
        // 0.01 s runs none.
        for (int frame = 0; frame < Math.Round(seconds * FramesPerSecond); frame++)
        {
            Engine.Step(1f / FramesPerSecond);
            if (Application.loadedLevelName != level)
            {
                Console.WriteLine("level: " + Application.loadedLevelName);
                // The rest of the wait runs in the new scene; level now matches, so the load
                // happens once.
                Load(Application.loadedLevelName);
            }
        }
    }

    // The texts on screen: each active text's object name and text.
    public static string Texts() => string.Join(" | ", Engine.objects.Where(g => g.activeSelf && g.GetComponent<EasyFontTextMesh>() != null)
        .Select(g => g.name + " \"" + g.GetComponent<EasyFontTextMesh>().Text + "\""));

    // Team 1 plays at z < -1 facing +z, team 2 at z > 1 facing -z, the net at z = 0; the ground is
    // at y = 0. Each team's first player serves; team 1 serves first.
    static void Game()
    {
        // AddComponent runs Awake before it returns, so Nplayer is set after GameManager's Awake
        // but before its Start, which the first frame runs.
        new GameObject("GameManager").AddComponent<GameManager>().Nplayer = nplayer;
        easy game = new GameObject("easy").AddComponent<easy>();
        game.txtinfo = Text("txtinfo");
        game.txtscore = Text("txtscore");
        game.txtscore.Text = "0-0";
        game.Target = new GameObject("Target");
        // A box spans its centre ± half its size: terrain1 is x -4..4, y -1..0, z -9..-1 and
        // terrain2 z 1..9, while out1 and out2 lie at y -3..-1, so a ball beyond a court drops to
        // y -1 before entering one.
        game.obj_terrain1 = Box("terrain1", new Vector3(0, -0.5f, -5), new Vector3(8, 1, 8));
        game.obj_terrain2 = Box("terrain2", new Vector3(0, -0.5f, 5), new Vector3(8, 1, 8));
        Box("souslefillet", new Vector3(0, -0.5f, 0), new Vector3(8, 1, 2));
        Box("out1", new Vector3(0, -2, -25), new Vector3(100, 2, 50));
        Box("out2", new Vector3(0, -2, 25), new Vector3(100, 2, 50));
        game.ball = new GameObject("ball");
        // The ball has no collider: each physics step tests its position against the other
        // objects' boxes.
        game.ball.AddComponent<Rigidbody>();
        game.ball.AddComponent<Ball>();
        game.son_sifflet = new GameObject("whistle").AddComponent<AudioSource>();
        game.son_ball = new[] { new GameObject("ball sound").AddComponent<AudioSource>() };

        float[] x = { -2, 2, 2, -2 };
        AnimationManager[] players = new AnimationManager[4];
        for (int i = 0; i < 4; i++)
        {
            int n = i + 1, side = i < 2 ? -1 : 1;
            // (0, 1, 0, 0) is a half turn about y, turning forward (0, 0, 1) into (0, 0, -1).
            Quaternion facing = side < 0 ? new Quaternion(0, 0, 0, 1) : new Quaternion(0, 1, 0, 0);
            GameObject body = new GameObject("player" + n);
            body.AddComponent<Animator>();
            // With the default height 2, the centre at y 1 makes the box span the body from the
            // feet at y 0 to y 2.
            body.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
            AnimationManager player = players[i] = body.AddComponent<AnimationManager>();
            player.team = i < 2 ? 1 : 2;
            player.bot = player.team == 1;
            player.jesers = i % 2 == 0;
            player.speed = 1;
            player.txt = Text("label" + n);
            // Start spots are at z ±5 inside each court, serve spots at z ±10, behind the court's
            // end at ±9.
            player.startpos = Spot("startpos" + n, new Vector3(x[i], 0, 5 * side), facing);
            player.service_pos = Spot("service_pos" + n, new Vector3(x[i], 0, 10 * side), facing);
            // Only player 1 begins at his serve spot, team 1 serving first.
            Transform place = player.jesers && player.team == 1 ? player.service_pos : player.startpos;
            body.transform.position = place.position;
            body.transform.rotation = facing;
        }
        for (int i = 0; i < 4; i++)
        {
            // i ^ 1 pairs 0 with 1 and 2 with 3, so each partner is the team mate.
            players[i].partenaire = players[i ^ 1];
        }
        game.objplayer = players;
        game.objteam1 = players.Take(2).ToArray();
        game.objteam2 = players.Skip(2).ToArray();
        // Above each server, so that a served ball drops onto the server.
        game.help1 = Spot("help1", players[0].service_pos.position + new Vector3(0, 4.5f, 0), new Quaternion(0, 0, 0, 1)).gameObject;
        game.help2 = Spot("help2", players[2].service_pos.position + new Vector3(0, 4.5f, 0), new Quaternion(0, 0, 0, 1)).gameObject;
    }

    // Option values are placeholders: nothing in the game reads them.
    static void Menu()
    {
        // Each option gets a text named text0, text1 or text2 and a bare object named by its
        // index, which is what a tap on that option touches.
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        string[][] values = { new[] { "Easy", "Normal", "Hard" }, new[] { "Day", "Night" }, new[] { "Sun", "Wind", "Rain" } };
        for (int i = 0; i < values.Length; i++)
        {
            manager.option.Add(new GameManager.choice { name = values[i].ToList() });
            Text("text" + i);
            new GameObject(i.ToString());
        }
        new GameObject("menuoption").AddComponent<menuoption>();
        new GameObject("droite");
        new GameObject("gauche");
        new GameObject("buy");
        new GameObject("Start").AddComponent<HotEnable>();
    }

    static EasyFontTextMesh Text(string name) => new GameObject(name).AddComponent<EasyFontTextMesh>();

    // A box collider with its centre at that point.
    static GameObject Box(string name, Vector3 center, Vector3 size)
    {
        GameObject box = new GameObject(name);
        box.transform.position = center;
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static Transform Spot(string name, Vector3 position, Quaternion rotation)
    {
        Transform spot = new GameObject(name).transform;
        spot.position = position;
        spot.rotation = rotation;
        return spot;
    }
}
