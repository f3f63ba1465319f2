using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu scene and the game scene, which Unity would load from its scene files: the
/// objects with the tags and components that the scripts look up.
/// Rows stand at z 0.5 to 27.5, the ball at z 2 on lane 0, the destructor's bar starts at z 6.
/// The bar's box meets only the rows' detectors; the rows' own boxes, lower, meet baliseX.
/// </summary>
public static class SceneBuilder
{
    public static readonly Vector3 CameraPosition = new Vector3(0, 5, -20);

    public static GameObject Create(string tag, Vector3 position, Transform parent = null)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        go.transform.parent = parent;
        go.transform.localPosition = position;
        return go;
    }

    public static Collider Box(GameObject go, Vector3 center, Vector3 size)
    {
        Collider box = go.AddComponent<Collider>();
        box.center = center;
        box.size = size;
        return box;
    }

    public static void BuildMenu()
    {
        Create("MainCamera", CameraPosition).AddComponent<AudioSource>();
        Create("menuOptionsMusicText", Vector3.zero).AddComponent<TextMesh>();
        Create("menuOptionsEffectText", Vector3.zero).AddComponent<TextMesh>();
        foreach (string tag in new[] { "menuOptionsMusic", "menuOptionsEffect" })
        {
            GameObject option = Create(tag, Vector3.zero);
            option.AddComponent<Renderer>();
            option.AddComponent<AudioSource>();
        }
        foreach (string tag in new[] { "menuMainPlay", "menuMainScore", "menuMainOptions", "menuMainQuit",
            "menuOptionsBack", "langEn", "langFr" })
            Create(tag, Vector3.zero).AddComponent<AudioSource>();
    }

    public static void BuildGame()
    {
        GameObject camera = Create("MainCamera", CameraPosition);
        camera.AddComponent<Camera>();
        Create("gameManager", Vector3.zero).AddComponent<EventTouch>();
        Create("music", Vector3.zero).AddComponent<AudioSource>();
        Create("plateauInfini", new Vector3(0, -1, 0)).AddComponent<Renderer>();
        Create("canvasScore", Vector3.zero).AddComponent<Canvas>().enabled = false;

        // Buttons just in front of the camera, button n on x = n - 3
        Transform buttons = Create("tableauButtons", new Vector3(0, 5, -19)).transform;
        for (int n = 1; n <= 5; n++)
        {
            GameObject button = Create("button" + n, new Vector3(n - 3, 0, 0), buttons);
            Box(button, Vector3.zero, new Vector3(0.9f, 0.9f, 0.2f));
            Create("button" + n + "Anim", Vector3.zero, button.transform).AddComponent<Animator>();
            Create("tampon" + n, new Vector3(3 - n, 2, 6)).AddComponent<Animator>();
        }

        for (int a = 1; a <= 28; a++)
        {
            string tag = "ligne" + (a < 10 ? "0" : "") + a;
            GameObject line = Create(tag, new Vector3(0, 0, a - 0.5f));
            Box(line, new Vector3(0, -1.5f, 0), new Vector3(1, 0.2f, 0.1f));
            for (int col = 1; col <= 5; col++)
            {
                GameObject cube = Create("cubeCol" + col, new Vector3(3 - col, 0, 0), line.transform);
                cube.AddComponent<Rigidbody>().isKinematic = true;
                cube.AddComponent<Renderer>();
                // A little deeper than a row, so that no gap opens between two rows under the ball
                Box(cube, Vector3.zero, new Vector3(0.9f, 1, 1.05f));
            }
            GameObject detector = Create(tag + "Detection", new Vector3(0, -0.4f, 0), line.transform);
            detector.AddComponent<Rigidbody>().isKinematic = true;
            Box(detector, Vector3.zero, new Vector3(4, 0.2f, 0.1f));
            line.AddComponent<Line>();
        }

        GameObject bar = Create("destructor", new Vector3(0, -0.4f, 6));
        Create("titreDestructor2", new Vector3(0, 2, 0), bar.transform).AddComponent<TextMesh>();
        GameObject barDetector = Create("destructorDectecteur", Vector3.zero, bar.transform);
        Box(barDetector, Vector3.zero, new Vector3(6, 0.2f, 0.2f));
        barDetector.AddComponent<Destructor>();

        GameObject ball = Create("ball", new Vector3(0, 1, 2));
        ball.AddComponent<Rigidbody>().isKinematic = true;
        Box(ball, Vector3.zero, Vector3.one);
        ball.AddComponent<BasicMovement>();

        GameObject balise = Create("baliseDetectionForText", new Vector3(0, -0.4f, 2));
        Box(balise, Vector3.zero, new Vector3(1, 0.2f, 0.1f));
        balise.AddComponent<textNiveau>();
        Box(Create("baliseX", new Vector3(0, -1.5f, -1)), Vector3.zero, new Vector3(1, 1, 0.2f));

        foreach (string tag in new[] { "secondMenuTitre", "SecondMenuNiveau", "secondMenuTonScore",
            "secondMenubestScore", "secondMenuPlayAgain", "secondMenuYourbestScore", "secondMenuRetourAccueil",
            "SecondMenuRewardedText", "secondMenuTonScoreValue", "SecondMenuNiveauValue",
            "secondMenuYourbestScoreValue", "SecondMenuSuccesText" })
            Create(tag, Vector3.zero).AddComponent<Text>();

        foreach (float x in new[] { -4f, 4f })
        {
            GameObject wall = Create("wall", new Vector3(x, 0, 14));
            wall.AddComponent<AudioSource>();
            wall.AddComponent<moveWall>();
        }
    }

    // The screen point of button n, through the camera stand-in's mapping
    public static Vector3 ButtonScreenPoint(int n)
    {
        Vector3 button = GameObject.FindGameObjectWithTag("button" + n).transform.position;
        float pixelsPerUnit = Screen.height / (2 * Camera.main.orthographicSize);
        return new Vector3(Screen.width / 2f + (button.x - CameraPosition.x) * pixelsPerUnit,
            Screen.height / 2f + (button.y - CameraPosition.y) * pixelsPerUnit, 0);
    }

    public static void TapButton(int n)
    {
        EngineLoop.Tap(ButtonScreenPoint(n));
    }
}
