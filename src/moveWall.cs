using UnityEngine;

/// <summary>
/// Un mur qui avance avec le tapis pendant la partie.
/// </summary>
public class moveWall : MonoBehaviour
{
    private Vector3 positionDepart;

    void Start()
    {
        positionDepart = transform.position;
        init();
    }

    public void init()
    {
        transform.position = positionDepart;
        UtilsBall.Instance.setVitesseWall(Constants.VITESSE_TAPIS_ORIGN);
    }

    void Update()
    {
        if (UtilsBall.Instance.isPlay())
        {
            transform.Translate(0f, 0f, UtilsBall.Instance.getVitesseWall() * Time.deltaTime);
        }
    }
}
