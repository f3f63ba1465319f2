/*
 * Drives a five-lane tap-to-jump game scene. On start it finds the ball, destructor, level text,
 * button animators and end-menu labels by tag, fills the labels through Lang.Get, and resets the
 * shared state held in UtilsBall.Instance. Each frame, Update first launches the destructor once
 * when its programming flag is 0. Afterwards, while play is on, it adds up play time and turns a
 * tap on one of five button colliders into a ball jump. initAllScript resets this script, the
 * ball, the destructor, 28 lines and every wall, and AfficheScoreForSecondMenu fills the end menu,
 * saves a new best score and reports it to the leaderboard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventTouch : MonoBehaviour
{
    /// <summary>
    /// Assigned in init from the object tagged "ball", so a value set in the Inspector is replaced;
    /// Update reads its isGrounded and calls its jump.
    /// </summary>
    public BasicMovement ballScript;
    public float speed;

    private Vector3 nouvellePosition;
    /// <summary>
    /// Jump target built in Update: x is the lane offset from -2 to 2, y is 0 and z is always 2.
    /// </summary>
    private Vector3 newPositionBallAfterJump;
    private GameObject ball;

    // variable ligne
    private GameObject line;

    // variable destructor
    private GameObject destructor;
    /// <summary>
    /// Its lanceProgrammingDestructor is called from Update and its initVariable from
    /// initAllScript.
    /// </summary>
    private Destructor destructorScript;

    // variable textNiveau
    private GameObject textNiveauOb;
    /// <summary>
    /// Supplies the level string shown in the end menu.
    /// </summary>
    private textNiveau textNiveauScript;

    //Button Anim
    private Animator buttonAnim1, buttonAnim2, buttonAnim3, buttonAnim4, buttonAnim5;
    /// <summary>
    /// Lane offset chosen from the tapped button and kept between taps; button1 gives -2 and
    /// button5 gives 2.
    /// </summary>
    private int newPositionBallAfterJumpX;

    //second Menu
    private Text secondMenuYourbestScoreValue;
    /// <summary>
    /// Value fields of the end menu, written only by AfficheScoreForSecondMenu; the labels beside
    /// them get their text from Lang in init.
    /// </summary>
    private Text secondMenuYourScoreValue;
    private Text secondMenuNiveauValue;

    //Temps de jeu
    private float timer;

    private void Awake()
    {
    }

    private void Start()
    {
        // Cast to float first, or integer division would truncate the ratio; 1024x768 gives 1.33,
        // below 1.4, so the button panel is narrowed to 90% in x, while 1920x1080 gives 1.78 and
        // keeps full width.
        float fScreenRatio = (float)Screen.width / Screen.height;
        if (fScreenRatio < 1.4f)
        {
            GameObject TableauButton = GameObject.FindGameObjectWithTag("tableauButtons");
            TableauButton.transform.localScale = new Vector3(0.9f, 1, 1);
        }
        init();
    }

    /// <summary>
    /// Each FindGameObjectWithTag here needs an active object with that tag, and each GetComponent
    /// the matching component, or the following access throws a NullReferenceException.
    /// </summary>
    public void init()
    {
        // Sign-in is requested without waiting and the callback ignores the result;
        // AfficheScoreForSecondMenu checks authenticated again before each report.
        if (!Social.localUser.authenticated)
            Social.localUser.Authenticate(success => { });

        // Pour trouver le ballScript
        ball = GameObject.FindGameObjectWithTag("ball");
        ballScript = ball.GetComponent<BasicMovement>();

        // pour trouver le destructorScript, permet de faire apparaitre la vitesse du destructor au niveau suivant
        destructor = GameObject.FindGameObjectWithTag("destructorDectecteur");
        destructorScript = destructor.GetComponent<Destructor>();

        //pour trouver textNiveau
        textNiveauOb = GameObject.FindGameObjectWithTag("baliseDetectionForText");
        textNiveauScript = textNiveauOb.GetComponent<textNiveau>();

        // Pour les animations de boutons
        buttonAnim1 = GameObject.FindGameObjectWithTag("button1Anim").GetComponent<Animator>();
        buttonAnim2 = GameObject.FindGameObjectWithTag("button2Anim").GetComponent<Animator>();
        buttonAnim3 = GameObject.FindGameObjectWithTag("button3Anim").GetComponent<Animator>();
        buttonAnim4 = GameObject.FindGameObjectWithTag("button4Anim").GetComponent<Animator>();
        buttonAnim5 = GameObject.FindGameObjectWithTag("button5Anim").GetComponent<Animator>();

        //Label from Lang Loader
        GameObject.FindGameObjectWithTag("secondMenuTitre").GetComponent<Text>().text = Lang.Get("secondMenuTitre");
        GameObject.FindGameObjectWithTag("SecondMenuNiveau").GetComponent<Text>().text = Lang.Get("secondMenuNiveau");
        GameObject.FindGameObjectWithTag("secondMenuTonScore").GetComponent<Text>().text =
            Lang.Get("secondMenuTonScore");
        GameObject.FindGameObjectWithTag("secondMenubestScore").GetComponent<Text>().text =
            Lang.Get("secondMenubestScore");
        GameObject.FindGameObjectWithTag("secondMenuPlayAgain").GetComponent<Text>().text =
            Lang.Get("secondMenuPlayAgain");
        GameObject.FindGameObjectWithTag("secondMenuYourbestScore").GetComponent<Text>().text =
            Lang.Get("secondMenuYourbestScore");
        GameObject.FindGameObjectWithTag("secondMenuRetourAccueil").GetComponent<Text>().text =
            Lang.Get("secondMenuRetourAccueil");
        GameObject.FindGameObjectWithTag("SecondMenuRewardedText").GetComponent<Text>().text =
            Lang.Get("SecondMenuRewardedText");

        //secondMenu
        secondMenuYourScoreValue = GameObject.FindGameObjectWithTag("secondMenuTonScoreValue")
            .GetComponent<Text>();
        secondMenuNiveauValue = GameObject.FindGameObjectWithTag("SecondMenuNiveauValue").GetComponent<Text>();
        secondMenuYourbestScoreValue = GameObject.FindGameObjectWithTag("secondMenuYourbestScoreValue")
            .GetComponent<Text>();
        GameObject.FindGameObjectWithTag("SecondMenuSuccesText").GetComponent<Text>().text =
            Lang.Get("SecondMenuSuccesText");

        // Runs after the references are cached, and sets the programming flag to 0 so that the
        // first Update launches the destructor.
        initVariable();


        // init son
        UtilsBall.Instance.initSonSceneGame();
    }

    /// <summary>
    /// Writes start-of-run values into the shared UtilsBall singleton; play is set false, so Update
    /// ignores taps until something else turns play on.
    /// </summary>
    private void initVariable()
    {
        UtilsBall.Instance.setPassageLigneSousDestructor(0);

        UtilsBall.Instance.setDestructorEnProgrammation(0);

        UtilsBall.Instance.setNiveauReel(1);
        UtilsBall.Instance.setNiveau(1);
        UtilsBall.Instance.setAcceleration(1);
        UtilsBall.Instance.setPlay(false);
        UtilsBall.Instance.setActiveDestructor(false);
        UtilsBall.Instance.setAnimDestructor(false); // On empeche le clignotement dans cette version
        // Play time restarts with each run, since it is saved alongside a new best score.
        timer = 0;
    }

    /// <summary>
    /// Resets this script's variables first, then the ball, destructor, lines and walls; only the
    /// lines and walls are looked up again, the other references come from init.
    /// </summary>
    public void initAllScript()
    {
        // Pour les variables uniquement :
        initVariable();
        //ball
        ballScript.initVariable();

        //destructor
        destructorScript.initVariable();

        //line
        for (int i = 1; i < 29; i++)
        {
            // Tags are zero-padded to two digits: i = 7 gives "ligne07" and i = 12 gives
            // "ligne12"; the loop covers ligne01 to ligne28, and each must exist with a Line
            // component.
            if (i < 10)
                line = GameObject.FindGameObjectWithTag("ligne0" + i);
            else
                line = GameObject.FindGameObjectWithTag("ligne" + i);

            var lineScript = line.GetComponent<Line>();
            lineScript.initVariable();
        }

        // init Wall
        var walls = GameObject.FindGameObjectsWithTag("wall");
        // Every object tagged wall must carry moveWall, otherwise wallScript is null and init
        // throws.
        foreach (GameObject wall in walls)
        {
            var wallScript = wall.GetComponent<moveWall>();
            wallScript.init();
        }
    }

    /// <summary>
    /// The two branches exclude each other: on the first frame after a reset only the destructor
    /// launch runs, even if play is already true.
    /// </summary>
    private void Update()
    {
        if (UtilsBall.Instance.getDestructorEnProgrammation() == 0)
        {
            // Set to 1 before the call so the launch happens once per reset, not every frame.
            UtilsBall.Instance.setDestructorEnProgrammation(1);
            destructorScript.lanceProgrammingDestructor();
        }
        else if (UtilsBall.Instance.isPlay())
        {
            // Time counts only while play is on, so time spent outside play is not added.
            timer += Time.deltaTime;

            // With Unity's default touch-to-mouse simulation, a single touch also raises mouse
            // button 0, so this catches screen taps.
            if (Input.GetMouseButtonDown(0)) // si l'on touche l'ecran 
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // Physics.Raycast only hits 3D colliders, so the buttons need 3D colliders; the
                // nearest hit is the one tested.
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.tag == "button1" || hit.collider.tag == "button2" ||
                        hit.collider.tag == "button3"
                        || hit.collider.tag == "button4" || hit.collider.tag == "button5")
                    {
                        // Taps while the ball is in the air are dropped entirely, with no
                        // animation.
                        if (ballScript.isGrounded)
                        {
                            //anim button
                            if (hit.collider.tag == "button1")
                            {
                                // Layer -1 and normalized time 0 restart the animation from its
                                // start even if it is already playing.
                                buttonAnim1.Play("animButton1", -1, 0f);
                            }
                            else if (hit.collider.tag == "button2")
                            {
                                buttonAnim2.Play("animButton2", -1, 0f);
                            }
                            else if (hit.collider.tag == "button3")
                            {
                                buttonAnim3.Play("animButton3", -1, 0f);
                            }
                            else if (hit.collider.tag == "button4")
                            {
                                buttonAnim4.Play("animButton4", -1, 0f);
                            }
                            else if (hit.collider.tag == "button5")
                            {
                                buttonAnim5.Play("animButton5", -1, 0f);
                            }

                            // button1 to button5 map to x = -2, -1, 0, 1, 2; for example, button4
                            // gives a target of (1, 0, 2).
                            if (hit.collider.tag == "button1")
                            {
                                newPositionBallAfterJumpX = -2;
                            }

                            if (hit.collider.tag == "button2")
                            {
                                newPositionBallAfterJumpX = -1;
                            }

                            if (hit.collider.tag == "button3")
                            {
                                newPositionBallAfterJumpX = 0;
                            }

                            if (hit.collider.tag == "button4")
                            {
                                newPositionBallAfterJumpX = 1;
                            }

                            if (hit.collider.tag == "button5")
                            {
                                newPositionBallAfterJumpX = 2;
                            }

                            newPositionBallAfterJump = new Vector3(newPositionBallAfterJumpX, 0, 2);
                            //  Déplace la balle

                            ballScript.jump(newPositionBallAfterJump);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The stored best is read under "data" with 0 as default, so with nothing saved yet any
    /// positive score counts as a new best.
    /// </summary>
    public void AfficheScoreForSecondMenu(int score)
    {
        secondMenuYourScoreValue.text = score + "";
        secondMenuNiveauValue.text = textNiveauScript.scoreNiveauStr;
        //récupére le score d'avant mais uniquement le score car il y a le niveau en plus
        if (TextureOther.Instance.getInt(Constants.sKy, Constants.sIV, "data", 0) < score)
        {
            // Saves the real level, score and play time together, with the sent flag "0" until the
            // leaderboard confirms.
            TextureOther.Instance.saveAll(Constants.sKy, Constants.sIV,
                UtilsBall.Instance.getNiveauReel(), score, timer, "0");
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, Constants.LEADERBOARD_ID, success =>
                   {
                       // The flag records whether the report reached the leaderboard and is read
                       // back by isSauv below.
                       if (success)
                           TextureOther.Instance.saveSauv(Constants.sKy, Constants.sIV, "1");
                       else
                           TextureOther.Instance.saveSauv(Constants.sKy, Constants.sIV, "0");
                   });
            }
        }

        // Retry path: if the stored best was never confirmed as sent, it is reported again, and
        // only a successful report changes the flag.
        if (TextureOther.Instance.controle())
        {
            if (!TextureOther.Instance.isSauv(Constants.sKy, Constants.sIV))
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportScore(TextureOther.Instance.getInt(Constants.sKy, Constants.sIV,
                            "data", 0),
                        Constants.LEADERBOARD_ID, success =>
                        {
                            if (success)
                                TextureOther.Instance.saveSauv(Constants.sKy, Constants.sIV, "1");
                        });
                }
            }
        }

        // Read after the save above, so a new best shows here at once.
        secondMenuYourbestScoreValue.text = TextureOther.Instance.getInt(Constants.sKy,
                Constants.sIV, "data", 0) +
            "";
    }
}
