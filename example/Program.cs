using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the menu scene and the game scene, steps frames through the engine
/// stand-in, taps the buttons given on the command line (1 to 5, one at a time) and prints what
/// happens, for a run, Play again and a second run. Random numbers are seeded so that a command
/// prints the same each time.
/// </summary>
public static class Program
{
    private const int MaxFrames = 60 * 600;

    public static void Main(string[] args)
    {
        List<int> taps = new List<int>();
        foreach (string arg in args)
        {
            if (!int.TryParse(arg, out int n) || n < 1 || n > 5)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- [button 1-5] ...");
                Environment.Exit(2);
            }
            taps.Add(n);
        }
        EngineLoop.Reset();
        UnityEngine.Random.InitState(5);

        Console.WriteLine("== Menu scene");
        SceneBuilder.BuildMenu();
        EngineLoop.Step();
        UtilsBall.Instance.initSonSceneMenu();
        PrintMenu("start");
        UtilsBall.Instance.changeEtatMusic();
        PrintMenu("music pressed");
        UtilsBall.Instance.changeEtatMusic();
        PrintMenu("music pressed");
        UtilsBall.Instance.changeEtatEffect();
        PrintMenu("effects pressed");
        UtilsBall.Instance.changeEtatEffect();
        PrintMenu("effects pressed");

        Console.WriteLine("== Game scene");
        SceneManager.LoadScene("game");
        SceneBuilder.BuildGame();
        EngineLoop.Step();
        List<string> labels = new List<string>();
        foreach (string tag in new[] { "secondMenuTitre", "SecondMenuNiveau", "secondMenuTonScore",
            "secondMenubestScore", "secondMenuYourbestScore", "secondMenuPlayAgain", "secondMenuRetourAccueil",
            "SecondMenuRewardedText", "SecondMenuSuccesText" })
            labels.Add(Text(tag));
        Console.WriteLine("second menu labels: " + string.Join(" | ", labels));
        Console.WriteLine("music muted: " + Mute("music") + ", walls muted: " + Mute("wall")
            + ", signed in: " + Social.localUser.authenticated);

        Run(taps, 1);
        // The second menu stays a second before Play again is pressed
        for (int i = 0; i < 60; i++)
            EngineLoop.Step();
        Console.WriteLine("== Play again");
        UnityEngine.Object.FindObjectOfType<EventTouch>().initAllScript();
        Console.WriteLine("ball at " + GameObject.FindGameObjectWithTag("ball").transform.position
            + ", row ligne01 at z " + GameObject.FindGameObjectWithTag("ligne01").transform.position.z.ToString("0.00")
            + ", bar at z " + GameObject.FindGameObjectWithTag("destructor").transform.position.z.ToString("0.00")
            + ", title: " + Title());
        Run(taps, 2);
    }

    private static void Run(List<int> taps, int run)
    {
        UtilsBall utils = UtilsBall.Instance;
        GameObject ball = GameObject.FindGameObjectWithTag("ball");
        BasicMovement movement = ball.GetComponent<BasicMovement>();
        Rigidbody ballBody = ball.GetComponent<Rigidbody>();
        int reports = Social.reportedScores.Count;

        EngineLoop.Step();
        Console.WriteLine("-- Run " + run + ": plan programmed: " + (utils.getDestructorEnProgrammation() == 2)
            + ", title: " + Title());
        int frames = 0;
        while (!utils.isPlay() && frames++ < MaxFrames)
            EngineLoop.Step();
        Console.WriteLine("bar swept to z " + GameObject.FindGameObjectWithTag("destructorDectecteur").transform.position.z.ToString("0.00")
            + ", play: " + utils.isPlay() + ", canvasScore shown: "
            + GameObject.FindGameObjectWithTag("canvasScore").GetComponent<Canvas>().enabled
            + ", title: " + Title());

        Dictionary<GameObject, float> rowZ = new Dictionary<GameObject, float>();
        GameObject[] rows = new GameObject[28];
        for (int a = 1; a <= 28; a++)
            rows[a - 1] = GameObject.FindGameObjectWithTag("ligne" + (a < 10 ? "0" : "") + a);
        int nextTap = 0;
        int wait = 20;
        int level = utils.getNiveauReel();
        float speed = utils.getVitesseTapis();
        bool inAir = false;
        bool falling = false;
        Console.WriteLine("level " + level + ", conveyor speed " + speed.ToString("0.00"));

        while (utils.isPlay() && frames++ < MaxFrames)
        {
            foreach (GameObject row in rows)
                rowZ[row] = row.transform.position.z;
            if (nextTap < taps.Count && movement.isGrounded && --wait <= 0)
            {
                Console.WriteLine("tap button" + taps[nextTap]);
                SceneBuilder.TapButton(taps[nextTap++]);
            }
            EngineLoop.Step();

            foreach (GameObject row in rows)
                if (rowZ[row] >= 2 && row.transform.position.z < 2)
                    Console.WriteLine("row " + row.tag + " passes the ball: " + Cells(row)
                        + ", rows passed: " + utils.getPassageLigneSousDestructor());
            if (!movement.isGrounded && ballBody.isKinematic)
                inAir = true;
            else if (inAir && movement.isGrounded)
            {
                inAir = false;
                wait = 40;
                Console.WriteLine("ball lands on lane " + Lane(ball) + " at " + ball.transform.position);
            }
            if (!falling && !ballBody.isKinematic)
            {
                falling = true;
                Console.WriteLine("no cube under the ball on lane " + Lane(ball) + ": it falls");
            }
            if (utils.getNiveauReel() != level || utils.getVitesseTapis() != speed)
            {
                level = utils.getNiveauReel();
                speed = utils.getVitesseTapis();
                Console.WriteLine("level " + level + ", conveyor speed " + speed.ToString("0.00")
                    + ", wall speed " + utils.getVitesseWall().ToString("0.00"));
            }
        }

        Console.WriteLine("end of run " + run + " after " + frames + " frames: play " + utils.isPlay()
            + ", " + Text("secondMenuTonScore") + " " + Text("secondMenuTonScoreValue")
            + ", " + Text("SecondMenuNiveau") + " " + Text("SecondMenuNiveauValue")
            + ", " + Text("secondMenuYourbestScore") + " " + Text("secondMenuYourbestScoreValue"));
        Console.WriteLine("saved best (encrypted): data=" + PlayerPrefs.GetString("data")
            + ", sent to the leaderboard: " + TextureOther.Instance.isSauv(Constants.sKy, Constants.sIV));
        for (int i = reports; i < Social.reportedScores.Count; i++)
            Console.WriteLine("leaderboard " + Social.reportedScores[i].Key + " got score " + Social.reportedScores[i].Value);
        if (reports == Social.reportedScores.Count)
            Console.WriteLine("no leaderboard report: the best score stands");
    }

    // Lanes 1 to 5 as the buttons, x = -2 to 2: # block, . dropped, G gold, S silver, B bronze
    private static string Cells(GameObject row)
    {
        string cells = "";
        for (int col = 5; col >= 1; col--)
        {
            foreach (Transform t in row.transform.GetComponentsInChildren<Transform>())
            {
                if (!t.CompareTag("cubeCol" + col))
                    continue;
                Rigidbody rb = t.GetComponent<Rigidbody>();
                cells += !rb.isKinematic ? "." : rb.mass == 8 ? "G" : rb.mass == 7 ? "S" : rb.mass == 6 ? "B" : "#";
            }
        }
        bool active = GameObject.FindGameObjectWithTag(row.tag + "Detection").name == "1";
        return "[" + cells + "] " + (active ? "active" : "inactive");
    }

    private static int Lane(GameObject ball)
    {
        return (int)Math.Round(ball.transform.position.x) + 3;
    }

    private static void PrintMenu(string what)
    {
        Console.WriteLine(what + ": music " + Mesh("menuOptionsMusicText") + " (muted " + Mute("MainCamera")
            + "), effects " + Mesh("menuOptionsEffectText") + " (play button muted " + Mute("menuMainPlay") + ")");
    }

    private static string Mesh(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<TextMesh>().text;
    }

    private static string Text(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<Text>().text;
    }

    private static string Title()
    {
        return "\"" + Mesh("titreDestructor2") + "\"";
    }

    private static bool Mute(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<AudioSource>().mute;
    }
}
