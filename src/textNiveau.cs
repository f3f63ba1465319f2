using UnityEngine;

/// <summary>
/// Sur la balise au niveau de la balle : compte les lignes actives qui passent (le score), garde
/// le niveau reel a afficher et accelere une fois a chaque changement de niveau.
/// </summary>
public class textNiveau : MonoBehaviour
{
    public string scoreNiveauStr;

    void Update()
    {
        if (UtilsBall.Instance.isPlay())
        {
            if (UtilsBall.Instance.isAffichageNiveauSurWall())
            {
                scoreNiveauStr = UtilsBall.Instance.getNiveauReel() + "";
                UtilsBall.Instance.setAffichageNiveauSurWall(false);
            }
            if (UtilsBall.Instance.isAffichageAccelerationSurWall())
            {
                UtilsBall.Instance.setAcceleration(UtilsBall.Instance.getAcceleration() + 1);
                UtilsBall.Instance.setAffichageAccelerationSurWall(false);
            }
        }
    }

    // Le detecteur d'une ligne active porte le nom "1"
    void OnTriggerEnter(Collider other)
    {
        if (UtilsBall.Instance.isPlay() && other.name == "1")
        {
            UtilsBall.Instance.setPassageLigneSousDestructor(UtilsBall.Instance.getPassageLigneSousDestructor() + 1);
        }
    }
}
