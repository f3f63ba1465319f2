/*
 * Drives the moving destructor bar. It pre-generates a layout of five-column lines, moves the
 * destructor along z, and sets up one of 28 line objects each time its trigger passes one. Start
 * caches each line's child cubes by tag into LineObj fields, then resets the state this class
 * shares with UtilsBall. lanceProgrammingDestructor fills the programmes array through
 * lineProgramming, then runs three passes that upgrade some blocked cells to gold, silver and
 * bronze values. Setting the programming state to 2 and the animation flag lets Update move the
 * destructor until z passes 25, when play begins. Each trigger entry increments numLine and calls
 * destruction, which applies programmes[numLine], or a random line past 1500, to that line's cubes
 * and to the tampon animations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity calls Start once before the first Update, then Update every frame and OnTriggerEnter when
/// another collider enters this object's trigger. The public methods are entry points for other
/// scripts: lanceProgrammingDestructor, initVariable and changeTitreDestructor.
/// </summary>
public class Destructor : MonoBehaviour {

    // Variable vitesse du destructor (vitesse - speedDestructor// de l'acceleration - speedDestructorMax) =================
    public float speedDestructor;       
    /// <summary>
    /// initVariable resets the pair to 1 and 10. deplacementDestructor adds 0.25 per frame while
    /// speedDestructor is below the max, so it reaches 10 after 36 moving frames (1 + 36 × 0.25).
    /// Nothing in this class lowers the speed again except initVariable.
    /// </summary>
    public float speedDestructorMax;
    // Obj gameobject ========================
    private GameObject destructor;
    // Obj RigidBody =======================
    private Rigidbody rbLine;
    // Obj Renderer =======================
    private Renderer plateauInfini;
    // Obj Animator ========================
    private Animator animTampon1;
    private Animator animTampon2;
    private Animator animTampon3;
    private Animator animTampon4;
    private Animator animTampon5;
    /// <summary>
    /// Scratch fields. initLineAndCubeCache overwrites them for each line before passing them to
    /// initLine, so they only hold the last line's children once the loop ends.
    /// </summary>
    private GameObject c1, c2, c3, c4, c5, d;
    /// <summary>
    /// Run counters, one per column. Each counts how many consecutive generated lines had that
    /// column blocked. They live in fields so the count carries from one lineProgramming call to
    /// the next, and programmingDestructor zeroes them at every level change.
    /// </summary>
    private int colVerifSuite1 = 0;
    private int colVerifSuite2 = 0;
    private int colVerifSuite3 = 0;
    private int colVerifSuite4 = 0;
    private int colVerifSuite5 = 0;
    // Obj GameObject
    private GameObject lineObject;
    // Obj LigneObj =======================
    private LineObj ligne;
    /// <summary>
    /// One LineObj per scene line tag, ligne01 to ligne28. initLine fills them and returnLine looks
    /// them up by tag name. With up to 1500 programmed lines and only 28 objects, destruction
    /// applies many programme entries to the same LineObj over a run.
    /// </summary>
    private LineObj ligne01,ligne02,ligne03,ligne04,ligne05,ligne06,ligne07,
                    ligne08,ligne09,ligne10,ligne11,ligne12,ligne13,ligne14,
                    ligne15,ligne16,ligne17,ligne18,ligne19,ligne20,ligne21,
                    ligne22,ligne23,ligne24,ligne25,ligne26,ligne27,ligne28;
    /// <summary>
    /// Indexed by line number: programmingDestructor writes slots 1 to 1500 and destruction reads
    /// programmes[numLine]. Slot 0 is never written or read, which is why the array has 1501
    /// entries.
    /// </summary>
    private Programme[] programmes;
    /// <summary>
    /// Shared working record. destruction sets it to the line being applied, and the three
    /// special-cell passes in programmingDestructor reuse it as the line being upgraded.
    /// </summary>
    private Programme programme;
    /// <summary>
    /// Counts line triggers since initVariable. It is incremented before destruction is called, so
    /// the first line passed reads programmes[1].
    /// </summary>
    private int numLine;
    /// <summary>
    /// Level of the previously applied line. destruction compares it with the next line's level so
    /// the wall display and level counter in UtilsBall fire once per level change, not once per
    /// line.
    /// </summary>
    private int numNiveauOld;
    /// <summary>
    /// The order matters only for the caches: tagged objects and LineObj fields must exist before
    /// any trigger reaches destruction. initVariable then leaves programmes empty until
    /// lanceProgrammingDestructor runs.
    /// </summary>
    void Start () {
        animTampon1     = GameObject.FindGameObjectWithTag("tampon1").GetComponent<Animator>();
        animTampon2     = GameObject.FindGameObjectWithTag("tampon2").GetComponent<Animator>();
        animTampon3     = GameObject.FindGameObjectWithTag("tampon3").GetComponent<Animator>();
        animTampon4     = GameObject.FindGameObjectWithTag("tampon4").GetComponent<Animator>();
        animTampon5     = GameObject.FindGameObjectWithTag("tampon5").GetComponent<Animator>();
        plateauInfini   = GameObject.FindGameObjectWithTag("plateauInfini").GetComponent<Renderer>();
        destructor      = GameObject.FindGameObjectWithTag("destructor");

        initLineAndCubeCache();
        initVariable();
    }

    // Init variables
    public void initVariable()
    {
        speedDestructorMax                                      = 10;
        speedDestructor                                         = 1;
        numLine                                                 = 0;
        numNiveauOld                                            = 0;
        // Resets the shared game state kept in UtilsBall: line-pass count, level 1 and
        // acceleration 1.
        UtilsBall.Instance.setPassageLigneSousDestructor(0);
        UtilsBall.Instance.setNiveau(1);
        UtilsBall.Instance.setAcceleration(1);
        // A fresh array whose entries are all null. destruction reads programmes[numLine] for
        // numLine up to 1500, so programmingDestructor has to run before any line trigger is
        // handled.
        programmes = new Programme[1501];
        changeTitreDestructor(Lang.Get("destructorEnProgrammation"));
        // State 0 blocks the movement branch in Update, which needs state 2. programmingDestructor
        // sets 2 when generation is complete.
        UtilsBall.Instance.setDestructorEnProgrammation(0);
    }

    // Cache les variables sur chaque ligne de chaque cube de chaque ligne
    public void initLineAndCubeCache()
    {
        // Two-digit padding so the built names match the tags: a = 7 gives "ligne07", a = 12 gives
        // "ligne12".
        string zero="";
        for (int a = 1; a < 29; a++)
        {
            if (a < 10)
                zero = "0";
            else
                zero = "";
            // Finds the line root by tag. The lookup returns one object, so each tag is expected
            // to be unique in the scene.
            lineObject = GameObject.FindGameObjectWithTag("ligne" + zero + a);
            // GetComponentsInChildren returns the root's own Transform and those of all its
            // descendants, so cubes nested at any depth are found.
            Transform[] ts = lineObject.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in ts)
            {
                // Each cube is identified by its column tag (cubeCol1 to cubeCol5), not by its
                // name or position, so child order doesn't matter.
                if (t.CompareTag("cubeCol1"))
                {
                    c1 = t.gameObject;
                }
                else if (t.CompareTag("cubeCol2"))
                {
                    c2 = t.gameObject;
                }
                else if (t.CompareTag("cubeCol3"))
                {
                    c3 = t.gameObject;
                }
                else if (t.CompareTag("cubeCol4"))
                {
                    c4 = t.gameObject;
                }
                else if (t.CompareTag("cubeCol5"))
                {
                    c5 = t.gameObject;
                }
                else if (t.CompareTag("ligne" + zero + a + "Detection"))
                {
                    // The detection child's tag carries the line number, for example
                    // "ligne07Detection". The OnTriggerEnter prefix check also accepts that tag.
                    d = t.gameObject;
                }
            }
            // Hands the five cubes and the detector to initLine, which stores a new LineObj in the
            // field matching the line name.
            initLine("ligne"+zero+a, c1, c2, c3, c4, c5,d);
        }
    }

    /// <summary>
    /// The first branch runs only while the intro animation flag is on and programming has reached
    /// state 2. Without state 2 the destructor stays put even if the animation flag is set.
    /// </summary>
    void Update () {
        if(UtilsBall.Instance.isAnimDestructor() && UtilsBall.Instance.getDestructorEnProgrammation() == 2)
        {
            deplacementDestructor();
        }
        // Outside play and outside the intro animation, the destructor is snapped back to its
        // start position every frame, so it stays parked there between runs.
        if (!UtilsBall.Instance.isPlay() && !UtilsBall.Instance.isAnimDestructor()   )
        {
            deplacementretourDestructor();
        }
    }

    /// <summary>
    /// Fires for any collider entering this trigger. Only objects whose tag starts with "ligne" are
    /// handled, and only while the game is playing or the intro animation runs.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Substring(0, 5).Equals("ligne"))
        {
            if (UtilsBall.Instance.isPlay() || UtilsBall.Instance.isAnimDestructor())
            {
                // Incrementing first makes line numbers start at 1, matching the slots
                // programmingDestructor fills.
                numLine++;
                // Keeps the first seven characters, so "ligne07Detection" and "ligne07" both
                // become "ligne07", the key used by returnLine.
                destruction(other.tag.Substring(0, 7));
            }
        }
    }
    // Lancement de la programme destructor
    public void lanceProgrammingDestructor() {
        // programmingDestructor has a single yield, placed after all its work, so the whole
        // 1500-line generation completes inside this StartCoroutine call.
        StartCoroutine(programmingDestructor());
    }

    // Modifie le titre du destructor
    public void changeTitreDestructor(String titre)
    {
        // Looks up the text object by tag on every call, so the title can change without a cached
        // reference.
        GameObject.FindGameObjectWithTag("titreDestructor2").GetComponent<TextMesh>().text = titre;
    }

    // Deplacent le destructor
    public void deplacementDestructor()
    {
        // Acceleration is per frame, not per second: 0.25 is added each Update until the speed
        // reaches speedDestructorMax.
        if (speedDestructor < speedDestructorMax)
        {
            speedDestructor = speedDestructor + 0.25f;  // Vitesse du destructor augmente
        }

        // Translate moves along the object's local z by speed × deltaTime, so the distance covered
        // per second depends on speed, not on frame rate.
        destructor.transform.Translate(0, 0, speedDestructor* Time.deltaTime);
        // Si le destructor arrive a la fin du terrain
        if (this.transform.position.z > 25)
        {
            // Past z = 25 the intro ends: the animation flag goes off, which stops this method
            // being called from Update, and play turns on, which also keeps the reset branch in
            // Update from firing.
            UtilsBall.Instance.setAnimDestructor(false);           
            UtilsBall.Instance.setPlay(true);
            // The score canvas is found by tag and enabled here, so the score becomes visible only
            // once the intro run has finished.
            GameObject.FindGameObjectWithTag("canvasScore").GetComponent<Canvas>().enabled = true;
        }
    }

    // Retour du destructor
    public void deplacementretourDestructor()
    {
        // Fixed start position (x 0, y -0.4, z 6), applied directly with no interpolation.
        destructor.transform.position = new Vector3(0,-0.4f,6);
    }



    // Detruit la ligne passe sous le destructeur
    // Params: lineName
    public void destruction(String lineName){

        // An unknown name falls back to ligne01 in returnLine, so every tag still maps to some
        // line object.
        ligne = returnLine(lineName);
        // Lines past 1500 have no stored programme, so a fresh one is built on every call.
        if (numLine > 1500)
        {
            programme = new Programme();
            programme.setNumLine(numLine);
            programme.setLineActive(false);
            // The integer Random.Range excludes its max, so each column is 0 or 1. Generated lines
            // never contain the 6, 7 or 8 special values, and they are always marked inactive.
            programme.setCol1(UnityEngine.Random.Range(0, 2));
            programme.setCol2(UnityEngine.Random.Range(0, 2));
            programme.setCol3(UnityEngine.Random.Range(0, 2));
            programme.setCol4(UnityEngine.Random.Range(0, 2));
            programme.setCol5(UnityEngine.Random.Range(0, 2));
        } 
        else {
            // For numLine 1 to 1500 the pre-generated entry is used as is. The special-value
            // passes may have changed it since lineProgramming produced it.
            programme = programmes[numLine];
        }

        // Si le niveau de la ligne est different du niveaux precedent et il y a un niveau
        if (numNiveauOld != programme.getNumNiveau() && programme.getNumNiveau() > 0)
        {
            // Runs once per level change, when the new line's level is positive and differs from
            // the last applied one. It raises the wall display flags and advances the real level
            // count.
            UtilsBall.Instance.setAffichageNiveauSurWall(true);
            UtilsBall.Instance.setAffichageAccelerationSurWall(true);
            UtilsBall.Instance.addNiveauReel();
        }
        // Stored even when the level is 0 or unchanged, so the next line is always compared with
        // the line just applied.
        numNiveauOld = programme.getNumNiveau();
        // The cube and board colours are refreshed for every line passed, before the per-column
        // physics and material choices below.
        UtilsBall.Instance.changeColorCube(ligne.getRd1());
        UtilsBall.Instance.changeColorCube(ligne.getRd2());
        UtilsBall.Instance.changeColorCube(ligne.getRd3());
        UtilsBall.Instance.changeColorCube(ligne.getRd4());
        UtilsBall.Instance.changeColorCube(ligne.getRd5());
        UtilsBall.Instance.changeColorPlateauInfini(plateauInfini);
        // All five renderers are switched on again whatever the programme says. Whether a cube is
        // free or blocked is expressed only through its Rigidbody and material below.
        ligne.getRd1().enabled  = true;
        ligne.getRd2().enabled  = true;
        ligne.getRd3().enabled  = true;
        ligne.getRd4().enabled  = true;
        ligne.getRd5().enabled  = true;

        // Column rule, the same for all five columns: 0 means free, and the cube's Rigidbody
        // becomes non-kinematic so physics moves it. Any other value keeps it kinematic. Values 6,
        // 7 and 8 also set mass to that value and apply the bronze, silver or gold material.
        // Anything else, in practice 1, gets mass 4 and its material is left untouched here.
        if (programme.getCol1() == 0)
        {
            // Drag is zeroed in both branches, so no drag value set elsewhere affects the cube
            // once this line is applied.
            ligne.getRb1().isKinematic  = false;
            ligne.getRb1().drag         = 0;
        }
        else
        {
            ligne.getRb1().isKinematic  = true;
            ligne.getRb1().drag         = 0;
            // Example: col1 = 7 gives a kinematic cube with mass 7 and the silver material.
            if (programme.getCol1() == 6)
            {
                ligne.getRb1().mass     = programme.getCol1();
                ligne.getRd1().material = Constants.COLOR_BRONZE;
            }
            else if (programme.getCol1() == 7)
            {
                ligne.getRb1().mass     = programme.getCol1();
                ligne.getRd1().material = Constants.COLOR_SILVER;
            }
            else if (programme.getCol1() == 8)
            {
                ligne.getRb1().mass     = programme.getCol1();
                ligne.getRd1().material = Constants.COLOR_GOLD;
            }
            else {
                // A plain blocked cell gets mass 4 and keeps whatever material it already has.
                ligne.getRb1().mass = 4;
            }
        }

        // Column 2, same rule as column 1 on the second Rigidbody and renderer.
        if (programme.getCol2() == 0)
        {
            ligne.getRb2().isKinematic  = false;
            ligne.getRb2().drag         = 0;
        }
        else
        {
            ligne.getRb2().isKinematic  = true;
            ligne.getRb2().drag         = 0;
            if (programme.getCol2() == 6)
            {
                ligne.getRb2().mass     = programme.getCol2();
                ligne.getRd2().material = Constants.COLOR_BRONZE;
            }
            else if (programme.getCol2() == 7)
            {
                ligne.getRb2().mass     = programme.getCol2();
                ligne.getRd2().material = Constants.COLOR_SILVER;
            }
            else if (programme.getCol2() == 8)
            {
                ligne.getRb2().mass     = programme.getCol2();
                ligne.getRd2().material = Constants.COLOR_GOLD;
            }
            else
            {
                ligne.getRb2().mass = 4;
            }
        }

        // Column 3, same rule on the third cube.
        if (programme.getCol3() == 0)
        {
            ligne.getRb3().isKinematic = false;
            ligne.getRb3().drag = 0;
        }
        else
        {
            ligne.getRb3().isKinematic = true;
            ligne.getRb3().drag = 0;
            if (programme.getCol3() == 6)
            {
                ligne.getRb3().mass     = programme.getCol3();
                ligne.getRd3().material = Constants.COLOR_BRONZE;
            }
            else if (programme.getCol3() == 7)
            {
                ligne.getRb3().mass     = programme.getCol3();
                ligne.getRd3().material = Constants.COLOR_SILVER;
            }
            else if (programme.getCol3() == 8)
            {
                ligne.getRb3().mass     = programme.getCol3();
                ligne.getRd3().material = Constants.COLOR_GOLD;
            }
            else
            {
                ligne.getRb3().mass = 4;
            }
        }

        // Column 4, same rule on the fourth cube.
        if (programme.getCol4() == 0)
        {
            ligne.getRb4().isKinematic  = false;
            ligne.getRb4().drag         = 0;
        }
        else
        {
            ligne.getRb4().isKinematic  = true;
            ligne.getRb4().drag         = 0;
            if (programme.getCol4() == 6)
            {
                ligne.getRb4().mass     = programme.getCol4();
                ligne.getRd4().material = Constants.COLOR_BRONZE;
            }
            else if (programme.getCol4() == 7)
            {
                ligne.getRb4().mass     = programme.getCol4();
                ligne.getRd4().material = Constants.COLOR_SILVER;
            }
            else if (programme.getCol4() == 8)
            {
                ligne.getRb4().mass     = programme.getCol4();
                ligne.getRd4().material = Constants.COLOR_GOLD;
            }
            else
            {
                ligne.getRb4().mass = 4;
            }
        }

        // Column 5, same rule on the fifth cube.
        if (programme.getCol5() == 0)
        {
            ligne.getRb5().isKinematic  = false;
            ligne.getRb5().drag         = 0;
        }
        else
        {
            ligne.getRb5().isKinematic = true;
            ligne.getRb5().drag = 0;
            if (programme.getCol5() == 6)
            {
                ligne.getRb5().mass     = programme.getCol5();
                ligne.getRd5().material = Constants.COLOR_BRONZE;
            }
            else if (programme.getCol5() == 7)
            {
                ligne.getRb5().mass     = programme.getCol5();
                ligne.getRd5().material = Constants.COLOR_SILVER;
            }
            else if (programme.getCol5() == 8)
            {
                ligne.getRb5().mass     = programme.getCol5();
                ligne.getRd5().material = Constants.COLOR_GOLD;
            }
            else
            {
                ligne.getRb5().mass = 4;
            }
        }

        // The detector's GameObject name carries the line state as a string: "2" for inactive
        // lines (all-blocked rows and lines past 1500), "1" for active ones. Anything that reads
        // this name depends on those exact values.
        if (!programme.isLineActive())
        {
            ligne.getDetecteurRb().gameObject.name = "2";
        }
        else
        {
            ligne.getDetecteurRb().gameObject.name = "1";
        }
    

        // On verifie tous les tampon si la ligne est libre reset la position de l'animation du tampon
        if (programme.getCol1() == 0)
        {
            // Tampons are mapped in reverse: column 1 drives tampon 5 and column 5 drives tampon
            // 1. Only free columns restart their tampon. Play with layer -1 and time 0 restarts
            // the named state from its beginning.
            animTampon5.Play("animTampon5", -1, 0.0f);
        }

        if (programme.getCol2() == 0)
        {
            // Column 2 free restarts tampon 4.
            animTampon4.Play("animTampon4", -1, 0.0f);
        }

        if (programme.getCol3() == 0)
        {
            // Column 3 free restarts the middle tampon.
            animTampon3.Play("animTampon3", -1, 0.0f);
        }

        if (programme.getCol4() == 0)
        {
            // Column 4 free restarts tampon 2.
            animTampon2.Play("animTampon2", -1, 0.0f);
        }

        if (programme.getCol5() == 0)
        {
            // Column 5 free restarts tampon 1.
            animTampon1.Play("animTampon1", -1, 0.0f);
        }
    }

    // Programmation des 1500 lignes a venir
    private IEnumerator programmingDestructor()
    {
        // lineProgramming clears the title on every line from level 13 on, so this text no longer
        // shows once the generation has finished.
        changeTitreDestructor(Lang.Get("destructorEnProgrammation"));
        // Level starts at 1 and goes up whenever the line number reaches 60 × the current level.
        int niveau = 1;
        // Fills slots 1 to 1500, matching the numLine range that destruction reads from the array.
        for (int a = 1; a < 1501; a++)
        {
            Programme razProgramme = new Programme();
            if (a/niveau == 60)
            {
                niveau ++;
                // Zeroing the run counters means a column's streak of blocked cells never carries
                // over from one level into the next.
                colVerifSuite1 = 0;
                colVerifSuite2 = 0;
                colVerifSuite3 = 0;
                colVerifSuite4 = 0;
                colVerifSuite5 = 0;
            }
            // Index 0 of the result is unused, indexes 1–5 hold the column values, and index 6
            // holds the active flag (1 or 0).
            int[] lineProgrammingArray = lineProgramming(a,niveau);
            razProgramme.setNumLine(a);
            razProgramme.setNumNiveau(niveau);
            razProgramme.setCol1(lineProgrammingArray[1]);
            razProgramme.setCol2(lineProgrammingArray[2]);
            razProgramme.setCol3(lineProgrammingArray[3]);
            razProgramme.setCol4(lineProgrammingArray[4]);
            razProgramme.setCol5(lineProgrammingArray[5]);
            // The int flag becomes the Programme's boolean. Only an exact 1 marks the line active.
            if (lineProgrammingArray[6] == 1)
            {
                razProgramme.setLineActive(true);
            }
            else
            {
                razProgramme.setLineActive(false);
            }
            // A new Programme object per slot, so changes made by the passes below to one line
            // never affect another.
            programmes[a] = razProgramme;
        }


        int lineCal = 0;
        int rIndex = 0;
        int numCol = 0;
        // Column pool for drawing without replacement. Each pass below rebuilds it per chosen
        // line, so every line gets a full random order of columns 1–5.
        List<int> rNumbers = new List<int>() { 1, 2, 3, 4, 5 };

        // Programme des or
        for (int a = 0; a < 26; a++) {
            lineCal = UnityEngine.Random.Range(2 + 50 * (a) + ((a) * 10), 50 * (a+1) + (a) * 10);
            // For a = 25 the range is 1502–1549, past the last slot, so in effect only 25 blocks
            // receive a gold cell.
            if (lineCal < 1500)
            {
                programme = programmes[lineCal];
                // The columns are tried in random order, so the upgraded cell isn't biased toward
                // column 1.
                rNumbers = new List<int>() { 1, 2, 3, 4, 5 };
                for (int i = 0; i < 5; i++)
                {
                    rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    numCol = rNumbers[rIndex]; //get what number the random index is
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                    // Only a plain blocked cell (value 1) is upgraded. Free cells stay free, and
                    // cells already at 6, 7 or 8 are never overwritten. If no column holds 1, the
                    // line is left unchanged.
                    if ((numCol == 1)&&(programme.getCol1() == 1))
                    {
                        programme.setCol1(8);
                        // Leaves the column loop, so each chosen line gets at most one gold cell
                        // from this draw.
                        break;
                    }
                    if ((numCol == 2) && (programme.getCol2() == 1))
                    {
                        programme.setCol2(8);
                        break;
                    }
                    if ((numCol == 3) && (programme.getCol3() == 1))
                    {
                        programme.setCol3(8);
                        break;
                    }
                    if ((numCol == 4) && (programme.getCol4() == 1))
                    {
                        programme.setCol4(8);
                        break;
                    }
                    if ((numCol == 5) && (programme.getCol5() == 1))
                    {
                        programme.setCol5(8);
                        break;
                    }
                }
            }
        }

        // Programme des argents
        for (int j = 0; j < 26; j++)
        {
            // Two silver draws per block over the same 2+60j to 49+60j range. Both draws can land
            // on the same line, which then gets up to two silver cells.
            for (int a = 0; a < 2; a++)
            {
                lineCal = UnityEngine.Random.Range(2 + 50 * (j) + ((j) * 10), 50 * (j + 1) + (j) * 10);
                if (lineCal < 1500)
                {
                    programme = programmes[lineCal];
                    rNumbers = new List<int>() { 1, 2, 3, 4, 5 };
                    for (int i = 0; i < 5; i++)
                    {
                        rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                        numCol = rNumbers[rIndex]; //get what number the random index is
                        rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                        if ((numCol == 1) && (programme.getCol1() == 1))
                        {
                            // 7 is the silver value; destruction turns it into mass 7 and the
                            // silver material.
                            programme.setCol1(7);
                            break;
                        }
                        if ((numCol == 2) && (programme.getCol2() == 1))
                        {
                            programme.setCol2(7);
                            break;
                        }
                        if ((numCol == 3) && (programme.getCol3() == 1))
                        {
                            programme.setCol3(7);
                            break;
                        }
                        if ((numCol == 4) && (programme.getCol4() == 1))
                        {
                            programme.setCol4(7);
                            break;
                        }
                        if ((numCol == 5) && (programme.getCol5() == 1))
                        {
                            programme.setCol5(7);
                            break;
                        }
                    }
                }
            }
        }


        // Programme des bronzes
        for (int j = 0; j < 26; j++)
        {
            // Three bronze draws per block, after gold and silver, so bronze only takes columns
            // still holding a plain 1.
            for (int a = 0; a < 3; a++)
            {
                lineCal = UnityEngine.Random.Range(2 + 50 * (j) + ((j) * 10), 50 * (j + 1) + (j) * 10);
                if (lineCal < 1500)
                {
                    programme = programmes[lineCal];
                    rNumbers = new List<int>() { 1, 2, 3, 4, 5 };
                    for (int i = 0; i < 5; i++)
                    {
                        rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                        numCol = rNumbers[rIndex]; //get what number the random index is
                        rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                        if ((numCol == 1) && (programme.getCol1() == 1))
                        {
                            // 6 is the bronze value; destruction turns it into mass 6 and the
                            // bronze material.
                            programme.setCol1(6);
                            break;
                        }
                        if ((numCol == 2) && (programme.getCol2() == 1))
                        {
                            programme.setCol2(6);
                            break;
                        }
                        if ((numCol == 3) && (programme.getCol3() == 1))
                        {
                            programme.setCol3(6);
                            break;
                        }
                        if ((numCol == 4) && (programme.getCol4() == 1))
                        {
                            programme.setCol4(6);
                            break;
                        }
                        if ((numCol == 5) && (programme.getCol5() == 1))
                        {
                            programme.setCol5(6);
                            break;
                        }
                    }
                }
            }
        }
        // State 2 together with the animation flag switches on the movement branch in Update, so
        // the destructor starts moving only once all 1500 lines and their special cells exist.
        UtilsBall.Instance.setDestructorEnProgrammation(2);
        UtilsBall.Instance.setAnimDestructor(true);
        // The single yield comes after all the work, so the coroutine finishes on the frame after
        // it starts, with every result already in place.
        yield return null;
    }

    // Programmation de chaque ligne en rapport avec son niveau et la difficulte
    public int[] lineProgramming(int nLine, int niveau)
    {
        // Layout of the result: index 0 unused, 1–5 for columns 1–5 (0 free, 1 blocked), 6 for the
        // active flag.
        int[] programmingCol = new int[7];
        int col1 = 0, col2 = 0, col3 = 0, col4 = 0, col5 = 0;
        List<int> rNumbers = new List<int>() { 1, 2, 3, 4, 5 };

        // All-blocked wall lines: each range excludes both ends, so 51–59, 111–119 and so on,
        // 51–59 + 60k. programmingDestructor only passes 1 to 1500, so the ranges above 1500 never
        // match from that caller.
        if (((nLine > 50) && (nLine < 60)) ||
                ((nLine > 110) && (nLine < 120)) ||
                ((nLine > 170) && (nLine < 180)) ||
                ((nLine > 230) && (nLine < 240)) ||
                ((nLine > 290) && (nLine < 300)) ||
                ((nLine > 350) && (nLine < 360)) ||
                ((nLine > 410) && (nLine < 420)) ||
                ((nLine > 470) && (nLine < 480)) ||
                ((nLine > 530) && (nLine < 540)) ||
                ((nLine > 590) && (nLine < 600)) ||
                ((nLine > 650) && (nLine < 660)) ||
                ((nLine > 710) && (nLine < 720)) ||
                ((nLine > 770) && (nLine < 780)) ||
                ((nLine > 830) && (nLine < 840)) ||
                ((nLine > 890) && (nLine < 900)) ||
                ((nLine > 950) && (nLine < 960)) ||
                ((nLine > 1010) && (nLine < 1020)) ||
                ((nLine > 1070) && (nLine < 1080)) ||
                ((nLine > 1130) && (nLine < 1140)) ||
                ((nLine > 1190) && (nLine < 1200)) ||
                ((nLine > 1250) && (nLine < 1260)) ||
                ((nLine > 1310) && (nLine < 1320)) ||
                ((nLine > 1370) && (nLine < 1380)) ||
                ((nLine > 1430) && (nLine < 1440)) ||
                ((nLine > 1490) && (nLine < 1500)) ||
                ((nLine > 1590) && (nLine < 1600)) ||
                ((nLine > 1650) && (nLine < 1660)) ||
                ((nLine > 1710) && (nLine < 1720)) ||
                ((nLine > 1770) && (nLine < 1780)) ||
                ((nLine > 1830) && (nLine < 1840)) ||
                ((nLine > 1890) && (nLine < 1900)))
        {
            // A wall line blocks all five columns and is flagged inactive. This branch leaves the
            // run counters untouched, so wall lines neither extend nor reset a column's streak.
            programmingCol[1] = 1;
            programmingCol[2] = 1;
            programmingCol[3] = 1;
            programmingCol[4] = 1;
            programmingCol[5] = 1;
            programmingCol[6] = 0;
        }
        else {
            // In the counting step below, nbLibre counts free cells (0) and nbBloque counts blocked
            // cells (1). Columns are visited in random order, so the forced values do not always fall
            // on the same column.
            int nbLibre = 0;
            int nbBloque = 0;
            // Value decided for the column just visited, after the run cap. The counting step uses
            // it, so a cell forced free by the cap counts as free.
            int lastResult = 0;
            // Levels 1, 6, 11, 16 and 21 share one rule. The five groups differ only in three
            // numbers: how many free cells force the rest blocked, how many blocked cells force
            // the rest free, and the longest blocked run allowed per column.
            if ((niveau == 1) ||
                (niveau == 6) ||
                (niveau == 11) ||
                (niveau == 16) ||
                (niveau == 21))
            {
                // Exactly five passes, one per column, because each pass removes its column from
                // rNumbers.
                for (int a = 0; a < 5; a++)
                {
                    int rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    int numCol = rNumbers[rIndex]; //get what number the random index is
                    if (numCol == 1)
                    {
                        // Group 1 rule. Once two cells are free, later ones are forced blocked.
                        // After four blocked cells the last one is forced free. Otherwise the cell
                        // is a coin flip between 0 and 1. So every line has at least one free
                        // cell.
                        if (nbLibre > 1)
                        {
                            col1 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col1 = 0;
                        }
                        else
                        {
                            // Integer Random.Range with max 2 returns 0 or 1.
                            col1 = UnityEngine.Random.Range(0, 2);
                        }
                        // Extends or resets this column's streak of blocked cells across
                        // consecutive generated lines.
                        if (col1 == 0)
                        {
                            colVerifSuite1 = 0;
                        }
                        else {
                            colVerifSuite1 = colVerifSuite1 + 1;
                        }
                        // Run cap. After five blocked lines in a row the counter is 5; a sixth
                        // block makes it 6 > 5, so the cell is forced free and the counter
                        // restarts. This can free a cell the rule above forced blocked.
                        if (colVerifSuite1 > 5)
                        {
                            col1 = 0;
                            colVerifSuite1 = 0;
                        }
                        lastResult = col1;
                    }
                    // Column 2 follows the same steps with its own run counter.
                    if (numCol == 2)
                    {
                        if (nbLibre > 1)
                        {
                            col2 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col2 = 0;
                        }
                        else
                        {
                            col2 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col2 == 0)
                        {
                            colVerifSuite2 = 0;
                        }
                        else {
                            colVerifSuite2 = colVerifSuite2 + 1;
                        }
                        if (colVerifSuite2 > 5)
                        {
                            col2 = 0;
                            colVerifSuite2 = 0;
                        }
                        lastResult = col2;
                    }
                    // Column 3 uses its own run counter.
                    if (numCol == 3)
                    {
                        if (nbLibre > 1)
                        {
                            col3 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col3 = 0;
                        }
                        else
                        {
                            col3 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col3 == 0)
                        {
                            colVerifSuite3 = 0;
                        }
                        else {
                            colVerifSuite3 = colVerifSuite3 + 1;
                        }
                        if (colVerifSuite3 > 5)
                        {
                            col3 = 0;
                            colVerifSuite3 = 0;
                        }
                        lastResult = col3;
                    }
                    // Column 4 uses its own run counter.
                    if (numCol == 4)
                    {
                        if (nbLibre > 1)
                        {
                            col4 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col4 = 0;
                        }
                        else
                        {
                            col4 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col4 == 0)
                        {
                            colVerifSuite4 = 0;
                        }
                        else {
                            colVerifSuite4 = colVerifSuite4 + 1;
                        }
                        if (colVerifSuite4 > 5)
                        {
                            col4 = 0;
                            colVerifSuite4 = 0;
                        }
                        lastResult = col4;
                    }
                    // Column 5 uses its own run counter.
                    if (numCol == 5)
                    {
                        if (nbLibre > 1)
                        {
                            col5 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col5 = 0;
                        }
                        else
                        {
                            col5 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col5 == 0)
                        {
                            colVerifSuite5 = 0;
                        }
                        else {
                            colVerifSuite5 = colVerifSuite5 + 1;
                        }
                        if (colVerifSuite5 > 5)
                        {
                            col5 = 0;
                            colVerifSuite5 = 0;
                        }
                        lastResult = col5;
                    }

                    // Compte le nombre de case libre et bloque
                    if (lastResult == 0)
                    {
                        // These counts drive the forced choices for the columns still to be
                        // visited in this line.
                        nbLibre = nbLibre + 1;
                    }
                    else {
                        nbBloque = nbBloque + 1;
                    }
                    // Removed only after use, so rIndex still points at the column this pass
                    // handled.
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                }
            }
            else if ((niveau == 2) ||
                (niveau == 7) ||
                (niveau == 12) ||
                (niveau == 17) ||
                (niveau == 22))
            {
                // Levels 2, 7, 12, 17 and 22. Blocking is forced only after three free cells and
                // freeing after four blocked ones, and runs are capped at four. Each line keeps at
                // least one free cell.
                for (int a = 0; a < 5; a++)
                {
                    int rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    int numCol = rNumbers[rIndex]; //get what number the random index is
                    if (numCol == 1)
                    {
                        if (nbLibre > 2)
                        {
                            col1 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col1 = 0;
                        }
                        else
                        {
                            col1 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col1 == 0)
                        {
                            colVerifSuite1 = 0;
                        }
                        else {
                            colVerifSuite1 = colVerifSuite1 + 1;
                        }
                        // Cap for this group: a fifth consecutive block (counter 5 > 4) is turned
                        // into a free cell.
                        if (colVerifSuite1 > 4)
                        {
                            col1 = 0;
                            colVerifSuite1 = 0;
                        }
                        lastResult = col1;
                    }
                    if (numCol == 2)
                    {
                        if (nbLibre > 2)
                        {
                            col2 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col2 = 0;
                        }
                        else
                        {
                            col2 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col2 == 0)
                        {
                            colVerifSuite2 = 0;
                        }
                        else {
                            colVerifSuite2 = colVerifSuite2 + 1;
                        }
                        if (colVerifSuite2 > 4)
                        {
                            col2 = 0;
                            colVerifSuite2 = 0;
                        }
                        lastResult = col2;
                    }
                    if (numCol == 3)
                    {
                        if (nbLibre > 2)
                        {
                            col3 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col3 = 0;
                        }
                        else
                        {
                            col3 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col3 == 0)
                        {
                            colVerifSuite3 = 0;
                        }
                        else {
                            colVerifSuite3 = colVerifSuite3 + 1;
                        }
                        if (colVerifSuite3 > 4)
                        {
                            col3 = 0;
                            colVerifSuite3 = 0;
                        }
                        lastResult = col3;
                    }
                    if (numCol == 4)
                    {
                        if (nbLibre > 2)
                        {
                            col4 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col4 = 0;
                        }
                        else
                        {
                            col4 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col4 == 0)
                        {
                            colVerifSuite4 = 0;
                        }
                        else {
                            colVerifSuite4 = colVerifSuite4 + 1;
                        }
                        if (colVerifSuite4 > 4)
                        {
                            col4 = 0;
                            colVerifSuite4 = 0;
                        }
                        lastResult = col4;
                    }
                    if (numCol == 5)
                    {
                        if (nbLibre > 2)
                        {
                            col5 = 1;
                        }
                        else if (nbBloque == 4)
                        {
                            col5 = 0;
                        }
                        else
                        {
                            col5 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col5 == 0)
                        {
                            colVerifSuite5 = 0;
                        }
                        else {
                            colVerifSuite5 = colVerifSuite5 + 1;
                        }
                        if (colVerifSuite5 > 4)
                        {
                            col5 = 0;
                            colVerifSuite5 = 0;
                        }
                        lastResult = col5;
                    }

                    // Compte le nombre de case libre et bloque
                    if (lastResult == 0)
                    {
                        nbLibre = nbLibre + 1;
                    }
                    else {
                        nbBloque = nbBloque + 1;
                    }
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                }
            }
            else if ((niveau == 3) ||
                (niveau == 8) ||
                (niveau == 13) ||
                (niveau == 18) ||
                (niveau == 23))
            {
                // Levels 3, 8, 13, 18 and 23. Blocking is forced after three free cells, and
                // freeing after only three blocked ones, so each line has at least two free cells.
                // Runs are capped at four.
                for (int a = 0; a < 5; a++)
                {
                    int rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    int numCol = rNumbers[rIndex]; //get what number the random index is
                    if (numCol == 1)
                    {
                        if (nbLibre > 2)
                        {
                            col1 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col1 = 0;
                        }
                        else
                        {
                            col1 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col1 == 0)
                        {
                            colVerifSuite1 = 0;
                        }
                        else {
                            colVerifSuite1 = colVerifSuite1 + 1;
                        }
                        if (colVerifSuite1 > 4)
                        {
                            col1 = 0;
                            colVerifSuite1 = 0;
                        }
                        lastResult = col1;
                    }
                    if (numCol == 2)
                    {
                        if (nbLibre > 2)
                        {
                            col2 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col2 = 0;
                        }
                        else
                        {
                            col2 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col2 == 0)
                        {
                            colVerifSuite2 = 0;
                        }
                        else {
                            colVerifSuite2 = colVerifSuite2 + 1;
                        }
                        if (colVerifSuite2 > 4)
                        {
                            col2 = 0;
                            colVerifSuite2 = 0;
                        }
                        lastResult = col2;
                    }
                    if (numCol == 3)
                    {
                        if (nbLibre > 2)
                        {
                            col3 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col3 = 0;
                        }
                        else
                        {
                            col3 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col3 == 0)
                        {
                            colVerifSuite3 = 0;
                        }
                        else {
                            colVerifSuite3 = colVerifSuite3 + 1;
                        }
                        if (colVerifSuite3 > 4)
                        {
                            col3 = 0;
                            colVerifSuite3 = 0;
                        }
                        lastResult = col3;
                    }
                    if (numCol == 4)
                    {
                        if (nbLibre > 2)
                        {
                            col4 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col4 = 0;
                        }
                        else
                        {
                            col4 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col4 == 0)
                        {
                            colVerifSuite4 = 0;
                        }
                        else {
                            colVerifSuite4 = colVerifSuite4 + 1;
                        }
                        if (colVerifSuite4 > 4)
                        {
                            col4 = 0;
                            colVerifSuite4 = 0;
                        }
                        lastResult = col4;
                    }
                    if (numCol == 5)
                    {
                        if (nbLibre > 2)
                        {
                            col5 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col5 = 0;
                        }
                        else
                        {
                            col5 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col5 == 0)
                        {
                            colVerifSuite5 = 0;
                        }
                        else {
                            colVerifSuite5 = colVerifSuite5 + 1;
                        }
                        if (colVerifSuite5 > 4)
                        {
                            col5 = 0;
                            colVerifSuite5 = 0;
                        }
                        lastResult = col5;
                    }

                    // Compte le nombre de case libre et bloque
                    if (lastResult == 0)
                    {
                        nbLibre = nbLibre + 1;
                    }
                    else {
                        nbBloque = nbBloque + 1;
                    }
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                }
            }
            else if ((niveau == 4) ||
                (niveau == 9) ||
                (niveau == 14) ||
                (niveau == 19) ||
                (niveau == 24))
            {
                // Levels 4, 9, 14, 19 and 24. Blocking is forced only after four free cells and
                // freeing after three blocked ones, so each line keeps at least two free cells.
                // Columns allow at most three blocked lines in a row.
                for (int a = 0; a < 5; a++)
                {
                    int rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    int numCol = rNumbers[rIndex]; //get what number the random index is
                    if (numCol == 1)
                    {
                        if (nbLibre > 3)
                        {
                            col1 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col1 = 0;
                        }
                        else
                        {
                            col1 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col1 == 0)
                        {
                            colVerifSuite1 = 0;
                        }
                        else {
                            colVerifSuite1 = colVerifSuite1 + 1;
                        }
                        // Cap for this group: a fourth consecutive block (counter 4 > 3) becomes
                        // free.
                        if (colVerifSuite1 > 3)
                        {
                            col1 = 0;
                            colVerifSuite1 = 0;
                        }
                        lastResult = col1;
                    }
                    if (numCol == 2)
                    {
                        if (nbLibre > 3)
                        {
                            col2 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col2 = 0;
                        }
                        else
                        {
                            col2 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col2 == 0)
                        {
                            colVerifSuite2 = 0;
                        }
                        else {
                            colVerifSuite2 = colVerifSuite2 + 1;
                        }
                        if (colVerifSuite2 > 3)
                        {
                            col2 = 0;
                            colVerifSuite2 = 0;
                        }
                        lastResult = col2;
                    }
                    if (numCol == 3)
                    {
                        if (nbLibre > 3)
                        {
                            col3 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col3 = 0;
                        }
                        else
                        {
                            col3 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col3 == 0)
                        {
                            colVerifSuite3 = 0;
                        }
                        else {
                            colVerifSuite3 = colVerifSuite3 + 1;
                        }
                        if (colVerifSuite3 > 3)
                        {
                            col3 = 0;
                            colVerifSuite3 = 0;
                        }
                        lastResult = col3;
                    }
                    if (numCol == 4)
                    {
                        if (nbLibre > 3)
                        {
                            col4 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col4 = 0;
                        }
                        else
                        {
                            col4 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col4 == 0)
                        {
                            colVerifSuite4 = 0;
                        }
                        else {
                            colVerifSuite4 = colVerifSuite4 + 1;
                        }
                        if (colVerifSuite4 > 3)
                        {
                            col4 = 0;
                            colVerifSuite4 = 0;
                        }
                        lastResult = col4;
                    }
                    if (numCol == 5)
                    {
                        if (nbLibre > 3)
                        {
                            col5 = 1;
                        }
                        else if (nbBloque == 3)
                        {
                            col5 = 0;
                        }
                        else
                        {
                            col5 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col5 == 0)
                        {
                            colVerifSuite5 = 0;
                        }
                        else {
                            colVerifSuite5 = colVerifSuite5 + 1;
                        }
                        if (colVerifSuite5 > 3)
                        {
                            col5 = 0;
                            colVerifSuite5 = 0;
                        }
                        lastResult = col5;
                    }
                    // Compte le nombre de case libre et bloque
                    if (lastResult == 0)
                    {
                        nbLibre = nbLibre + 1;
                    }
                    else {
                        nbBloque = nbBloque + 1;
                    }
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice

                }
            }
            else if ((niveau == 5) ||
                (niveau == 10) ||
                (niveau == 15) ||
                (niveau == 20) ||
                (niveau == 25))
            {
                // Levels 5, 10, 15, 20 and 25. Freeing is forced after two blocked cells, so each
                // line has at least three free cells. Blocking is forced after four free cells,
                // and runs are capped at three.
                for (int a = 0; a < 5; a++)
                {
                    int rIndex = UnityEngine.Random.Range(0, rNumbers.Count); //pick a random index from the list
                    int numCol = rNumbers[rIndex]; //get what number the random index is
                    if (numCol == 1)
                    {
                        if (nbLibre > 3)
                        {
                            col1 = 1;
                        }
                        else if (nbBloque == 2)
                        {
                            col1 = 0;
                        }
                        else
                        {
                            col1 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col1 == 0)
                        {
                            colVerifSuite1 = 0;
                        }
                        else {
                            colVerifSuite1 = colVerifSuite1 + 1;
                        }
                        if (colVerifSuite1 > 3)
                        {
                            col1 = 0;
                            colVerifSuite1 = 0;
                        }
                        lastResult = col1;
                    }
                    if (numCol == 2)
                    {
                        if (nbLibre > 3)
                        {
                            col2 = 1;
                        }
                        else if (nbBloque == 2)
                        {
                            col2 = 0; //(que des 0)
                        }
                        else
                        {
                            col2 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col2 == 0)
                        {
                            colVerifSuite2 = 0;
                        }
                        else {
                            colVerifSuite2 = colVerifSuite2 + 1;
                        }
                        if (colVerifSuite2 > 3)
                        {
                            col2 = 0;
                            colVerifSuite2 = 0;
                        }
                        lastResult = col2;
                    }
                    if (numCol == 3)
                    {
                        if (nbLibre > 3)
                        {
                            col3 = 1;
                        }
                        else if (nbBloque == 2)
                        {
                            col3 = 0;
                        }
                        else
                        {
                            col3 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col3 == 0)
                        {
                            colVerifSuite3 = 0;
                        }
                        else {
                            colVerifSuite3 = colVerifSuite3 + 1;
                        }
                        if (colVerifSuite3 > 3)
                        {
                            col3 = 0;
                            colVerifSuite3 = 0;
                        }
                        lastResult = col3;
                    }
                    if (numCol == 4)
                    {
                        if (nbLibre > 3)
                        {
                            col4 = 1;
                        }
                        else if (nbBloque == 2)
                        {
                            col4 = 0;
                        }
                        else
                        {
                            col4 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col4 == 0)
                        {
                            colVerifSuite4 = 0;
                        }
                        else {
                            colVerifSuite4 = colVerifSuite4 + 1;
                        }
                        if (colVerifSuite4 > 3)
                        {
                            col4 = 0;
                            colVerifSuite4 = 0;
                        }
                        lastResult = col4;
                    }
                    if (numCol == 5)
                    {
                        if (nbLibre > 3)
                        {
                            col5 = 1;
                        }
                        else if (nbBloque == 2)
                        {
                            col5 = 0;
                        }
                        else
                        {
                            col5 = UnityEngine.Random.Range(0, 2);
                        }
                        if (col5 == 0)
                        {
                            colVerifSuite5 = 0;
                        }
                        else {
                            colVerifSuite5 = colVerifSuite5 + 1;
                        }
                        if (colVerifSuite5 > 3)
                        {
                            col5 = 0;
                            colVerifSuite5 = 0;
                        }
                        lastResult = col5;
                    }

                    // Compte le nombre de case libre et bloque
                    if (lastResult == 0)
                    {
                        nbLibre = nbLibre + 1;
                    }
                    else {
                        nbBloque = nbBloque + 1;
                    }
                    rNumbers.RemoveAt(rIndex); //this makes it so you don't use the same number twice
                }
            }

            programmingCol[1] = col1;
            programmingCol[2] = col2;
            programmingCol[3] = col3;
            programmingCol[4] = col4;
            programmingCol[5] = col5;
            // Every non-wall line is marked active, which destruction shows on the detector as
            // name "1".
            programmingCol[6] = 1;

        }
        if (niveau > 12)
            changeTitreDestructor("");
        // A new array on each call, so the caller may keep it without it being overwritten by the
        // next line.
        return programmingCol;
    }

    // allocation de chaque ligne dans l'obj ligne correspondant
    public void initLine(String name, GameObject c1, GameObject c2, GameObject c3, GameObject c4, GameObject c5, GameObject d)
    {
        // Stores the line in the field whose name matches, ligne01 to ligne28.
        // initLineAndCubeCache only builds those 28 names.
        switch (name)
        {
            case "ligne01":
                ligne01 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne02":
                ligne02 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne03":
                ligne03 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne04":
                ligne04 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne05":
                ligne05 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne06":
                ligne06 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne07":
                ligne07 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne08":
                ligne08 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne09":
                ligne09 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne10":
                ligne10 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne11":
                ligne11 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne12":
                ligne12 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne13":
                ligne13 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne14":
                ligne14 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne15":
                ligne15 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne16":
                ligne16 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne17":
                ligne17 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne18":
                ligne18 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne19":
                ligne19 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne20":
                ligne20 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne21":
                ligne21 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne22":
                ligne22 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne23":
                ligne23 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne24":
                ligne24 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne25":
                ligne25 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne26":
                ligne26 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne27":
                ligne27 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            case "ligne28":
                ligne28 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
            // An unmatched name overwrites ligne01, mirroring returnLine's fallback.
            default: 
                ligne01 = new LineObj(c1, c2, c3, c4, c5, d);
                break;
        }
    }


    // Retourne l'obj LineObj correspondant au nom de la ligne en parametre
    public LineObj returnLine(String name)
    {
        // Inverse of initLine: the same names map to the same fields, so a trigger tag trimmed to
        // seven characters finds the LineObj built for that line.
        switch (name)
        {
            case "ligne01":  return ligne01;
            case "ligne02":  return ligne02;
            case "ligne03":  return ligne03;
            case "ligne04":  return ligne04;
            case "ligne05":  return ligne05;
            case "ligne06":  return ligne06;
            case "ligne07":  return ligne07;
            case "ligne08":  return ligne08;
            case "ligne09":  return ligne09;
            case "ligne10":  return ligne10;
            case "ligne11":  return ligne11;
            case "ligne12":  return ligne12;
            case "ligne13":  return ligne13;
            case "ligne14":  return ligne14;
            case "ligne15":  return ligne15;
            case "ligne16":  return ligne16;
            case "ligne17":  return ligne17;
            case "ligne18":  return ligne18;
            case "ligne19":  return ligne19;
            case "ligne20":  return ligne20;
            case "ligne21":  return ligne21;
            case "ligne22":  return ligne22;
            case "ligne23":  return ligne23;
            case "ligne24":  return ligne24;
            case "ligne25":  return ligne25;
            case "ligne26":  return ligne26;
            case "ligne27":  return ligne27;
            case "ligne28":  return ligne28;
            // Unknown names resolve to ligne01, the same slot initLine uses for unmatched names.
            default:          return ligne01;
        }
    }
}
