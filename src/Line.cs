/*
 * Drives one row of five child bodies along the z axis on each physics step while UtilsBall
 * reports play. It also recycles the row when its trigger touches a collider tagged "baliseX".
 * Start calls init, which caches each child's Rigidbody and Renderer by tag, along with the
 * detection child and the "plateauInfini" renderer. init then calls initVariable to restore the
 * starting state. initVariable and OnTriggerEnter both snap the five children back to fixed local
 * slots with one shared rotation and make them kinematic, which undoes any earlier physics
 * movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Line : MonoBehaviour {

    bool ligneOk = false;
    public  bool ligneActive = false;
    public float initX;
    public float initY;
    /// <summary>
    /// init captures this start position, and initVariable moves the row back here on every reset.
    /// </summary>
    Vector3 initResetPositionDemarage;
    Vector3 initPosition;
    /// <summary>
    /// Taken from the child tagged "cubeCol1" when init ran; every reset gives all five children
    /// this same rotation.
    /// </summary>
    public Quaternion initRotation;
    GameObject ligneRefPosition;
    /// <summary>
    /// Filled by init; it includes this object's own transform as well as every descendant.
    /// </summary>
    public Transform[] children;

    public Color colorOrignCube;
    public bool isInitColorOrigCube = false;

    /// <summary>
    /// Found by tag in init and recolored together with the five children in reInitColorCube.
    /// </summary>
    public Renderer plateauInfini;

    Rigidbody rb1;
    Rigidbody rb2;
    Rigidbody rb3;
    Rigidbody rb4;
    Rigidbody rb5;
    Rigidbody rbDetection;

    Renderer rd1;
    Renderer rd2;
    Renderer rd3;
    Renderer rd4;
    Renderer rd5;

	void Start () {
        init();
    }

    /// <summary>
    /// Must run before initVariable or OnTriggerEnter touch the cached bodies and renderers. A
    /// child with none of the matching tags leaves its field null. If two children share a tag, the
    /// later one in the traversal wins. Calling this again re-reads the current position as the new
    /// start point.
    /// </summary>
    public void init()
    {
        initResetPositionDemarage = transform.position;
        initX = transform.position.x;
        initY = transform.position.y;


        children = GetComponentsInChildren<Transform>();

        foreach (Transform child in children)
        {

            if (child.gameObject.CompareTag("cubeCol1"))
            {
                rb1 = child.GetComponent<Rigidbody>();
                rd1 = child.GetComponent<Renderer>();
                initRotation = child.transform.rotation;
            }
            else if (child.gameObject.CompareTag("cubeCol2"))
            {
                rb2 = child.GetComponent<Rigidbody>();
                rd2 = child.GetComponent<Renderer>();
            }
            else if (child.gameObject.CompareTag("cubeCol3"))
            {
                rb3 = child.GetComponent<Rigidbody>();
                rd3 = child.GetComponent<Renderer>();
            }
            else if (child.gameObject.CompareTag("cubeCol4"))
            {
                rb4 = child.GetComponent<Rigidbody>();
                rd4 = child.GetComponent<Renderer>();
            }
            else if (child.gameObject.CompareTag("cubeCol5"))
            {
                rb5 = child.GetComponent<Rigidbody>();
                rd5 = child.GetComponent<Renderer>();
            }
            else if (child.gameObject.CompareTag(this.tag + "Detection"))
            {
                rbDetection = child.GetComponent<Rigidbody>();
            }
        }

        // The Find result is used directly, so this throws if no active object carries the
        // "plateauInfini" tag.
        plateauInfini = GameObject.FindGameObjectWithTag("plateauInfini").GetComponent<Renderer>();

        initVariable();

    }

    /// <summary>
    /// Clears both flags, moves the row back to the recorded start, recolors it, and resets
    /// UtilsBall's conveyor speed. It then re-slots the five bodies, so init must have filled them
    /// first.
    /// </summary>
    public void initVariable()
    {
        ligneActive = false;
        isInitColorOrigCube = false;
        transform.position = initResetPositionDemarage;

        reInitColorCube();

        UtilsBall.Instance.setVitesseTapis(Constants.VITESSE_TAPIS_ORIGN);

        // Slots are local x 2, 1, 0, -1 and -2 for cubeCol1 to cubeCol5, each with mass 4 and
        // kinematic set so gravity and collisions leave them in place.
        rb1.gameObject.transform.localPosition = new Vector3(2f, 0f, 0f);
        rb1.gameObject.transform.rotation = initRotation;
        rb1.mass = 4f;
        rb1.isKinematic = true;

        rb2.gameObject.transform.localPosition = new Vector3(1f, 0f, 0f);
        rb2.gameObject.transform.rotation = initRotation;
        rb2.mass = 4f;
        rb2.isKinematic = true;

        rb3.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        rb3.gameObject.transform.rotation = initRotation;
        rb3.mass = 4f;
        rb3.isKinematic = true;

        rb4.gameObject.transform.localPosition = new Vector3(-1f, 0f, 0f);
        rb4.gameObject.transform.rotation = initRotation;
        rb4.mass = 4f;
        rb4.isKinematic = true;

        rb5.gameObject.transform.localPosition = new Vector3(-2f, 0f, 0f);
        rb5.gameObject.transform.rotation = initRotation;
        rb5.mass = 4f;
        rb5.isKinematic = true;

        // Renames the detection child to "2" on every reset.
        rbDetection.gameObject.name = "2";

        // Rows tagged "ligne27" or "ligne28" start with all five renderers hidden; every other row
        // starts with them shown.
        if (this.CompareTag("ligne27") || this.CompareTag("ligne28"))
        {
            rd1.enabled = false;
            rd2.enabled = false;
            rd3.enabled = false;
            rd4.enabled = false;
            rd5.enabled = false;
        } else
        {
            rd1.enabled = true;
            rd2.enabled = true;
            rd3.enabled = true;
            rd4.enabled = true;
            rd5.enabled = true;
        }
    }

	/// <summary>
	/// Only z advances, by the conveyor speed times the step time, while x is pinned to 0. Inside
	/// FixedUpdate, Time.deltaTime returns the fixed step, so with speed 5 and a 0.02 step z
	/// changes by 0.1 per call.
	/// </summary>
	void FixedUpdate () {

        if (UtilsBall.Instance.isPlay())
        {
            // Beyond z 3 the height scales with z: for example z = 4 gives y = 4 × -0.005 = -0.02,
            // so the row sits lower the larger z is.
            if (transform.position.z > 3.0f)
            {
                transform.position = new Vector3(0f, transform.position.z * -0.005f, transform.position.z + UtilsBall.Instance.getVitesseTapis() * Time.deltaTime);
            }
            else if (transform.position.z > 1.5f)
            {
                // Between 1.5 and 3 the row sits at y 0; between 0.5 and 1.5 at 0.005; at or below
                // 0.5 at 0.01.
                transform.position = new Vector3(0f, 0f, transform.position.z + UtilsBall.Instance.getVitesseTapis() * Time.deltaTime);
            }
            else if (transform.position.z > 0.5f)
            {
                transform.position = new Vector3(0f, 0.005f, transform.position.z + UtilsBall.Instance.getVitesseTapis() * Time.deltaTime);
            }
            else
            {
                transform.position = new Vector3(0f, 0.01f, transform.position.z + UtilsBall.Instance.getVitesseTapis() * Time.deltaTime);
            }
            
        }
        
	}

    /// <summary>
    /// Reacts only during play and only to colliders tagged "baliseX"; any other contact is
    /// ignored.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (UtilsBall.Instance.isPlay()) {
            if (other.CompareTag("baliseX"))
            {
                // Same slotting as initVariable, except drag is cleared to 0 instead of mass being
                // reset. Colors and conveyor speed are left as they are.
                rb1.gameObject.transform.localPosition = new Vector3(2f, 0f, 0f);
                rb1.gameObject.transform.rotation = initRotation;
                rb1.drag = 0;
                rb1.isKinematic = true;

                rb2.gameObject.transform.localPosition = new Vector3(1f, 0f, 0f);
                rb2.gameObject.transform.rotation = initRotation;
                rb2.drag = 0;
                rb2.isKinematic = true;

                rb3.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                rb3.gameObject.transform.rotation = initRotation;
                rb3.drag = 0;
                rb3.isKinematic = true;

                rb4.gameObject.transform.localPosition = new Vector3(-1f, 0f, 0f);
                rb4.gameObject.transform.rotation = initRotation;
                rb4.drag = 0;
                rb4.isKinematic = true;

                rb5.gameObject.transform.localPosition = new Vector3(-2f, 0f, 0f);
                rb5.gameObject.transform.rotation = initRotation;
                rb5.drag = 0;
                rb5.isKinematic = true;

                // Translate works in this object's local axes, so the row moves 28 units along its
                // own forward axis and drops 0.03, then all five renderers are hidden.
                transform.Translate(0f, -0.03f, 28f);

                rd1.enabled = false;
                rd2.enabled = false;
                rd3.enabled = false;
                rd4.enabled = false;
                rd5.enabled = false;
            }
        }

    }

    /// <summary>
    /// Sends each of the five renderers and the plateauInfini renderer to UtilsBall for a color
    /// change. It also clears ligneActive, which initVariable has already done before calling this.
    /// </summary>
    void reInitColorCube()
    {
        ligneActive = false;
        UtilsBall.Instance.changeColorCube(rd1);
        UtilsBall.Instance.changeColorCube(rd2);
        UtilsBall.Instance.changeColorCube(rd3);
        UtilsBall.Instance.changeColorCube(rd4);
        UtilsBall.Instance.changeColorCube(rd5);
        UtilsBall.Instance.changeColorPlateauInfini(plateauInfini);
    }
}
