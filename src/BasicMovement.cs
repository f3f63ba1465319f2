using UnityEngine;

/// <summary>
/// La balle : saute vers le couloir tape, ne tient que sur un cube, et finit la partie quand elle
/// tombe sous le plateau.
/// </summary>
public class BasicMovement : MonoBehaviour
{
    public bool isGrounded = true;
    // Vitesse du saut en unites par seconde
    public float vitesseSaut = 12f;

    private Vector3 positionDepart;
    private Vector3 cible;
    private Rigidbody rb;

    void Start()
    {
        positionDepart = transform.position;
        rb = GetComponent<Rigidbody>();
        initVariable();
    }

    public void initVariable()
    {
        transform.position = positionDepart;
        cible = positionDepart;
        isGrounded = true;
        rb.isKinematic = true;
    }

    // Saute vers x et z de la cible, a sa propre hauteur
    public void jump(Vector3 target)
    {
        cible = new Vector3(target.x, transform.position.y, target.z);
        isGrounded = false;
    }

    void Update()
    {
        if (!UtilsBall.Instance.isPlay())
            return;

        if (isGrounded)
        {
            // Sans cube sous elle, la balle tombe
            RaycastHit hit;
            if (!Physics.Raycast(new Ray(transform.position, Vector3.down), out hit, 1f)
                || !hit.collider.tag.StartsWith("cubeCol"))
            {
                isGrounded = false;
                rb.isKinematic = false;
            }
        }
        else if (rb.isKinematic)
        {
            transform.position = Vector3.MoveTowards(transform.position, cible, vitesseSaut * Time.deltaTime);
            if (transform.position == cible)
                isGrounded = true;
        }
        else if (transform.position.y < -0.5f)
        {
            // Sous le plateau : fin de la partie
            UtilsBall.Instance.setPlay(false);
            FindObjectOfType<EventTouch>().AfficheScoreForSecondMenu(UtilsBall.Instance.getPassageLigneSousDestructor());
        }
    }
}
