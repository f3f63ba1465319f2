using UnityEngine;

public static class Constants
{
    // Vitesse du tapis au depart, negative : les lignes vont vers -z
    public const float VITESSE_TAPIS_ORIGN = -3f;
    // Pas d'acceleration, du meme signe pour que la vitesse augmente
    public const float TX_ACCELERATON = -0.5f;

    // Couleurs des niveaux
    public static readonly Material COLOR_NIV_1 = new Material(Shader.Find("Standard")) { color = new Color(0.2f, 0.6f, 1f) };
    public static readonly Material COLOR_NIV_2 = new Material(Shader.Find("Standard")) { color = new Color(0.3f, 0.85f, 0.3f) };
    public static readonly Material COLOR_NIV_3 = new Material(Shader.Find("Standard")) { color = new Color(1f, 0.6f, 0.1f) };
    public static readonly Material COLOR_NIV_4 = new Material(Shader.Find("Standard")) { color = new Color(0.7f, 0.3f, 0.9f) };
    public static readonly Material COLOR_NIV_5 = new Material(Shader.Find("Standard")) { color = new Color(0.9f, 0.2f, 0.3f) };

    // Couleurs des blocs bronze, argent et or
    public static readonly Material COLOR_BRONZE = new Material(Shader.Find("Standard")) { color = new Color(0.8f, 0.5f, 0.2f) };
    public static readonly Material COLOR_SILVER = new Material(Shader.Find("Standard")) { color = new Color(0.75f, 0.75f, 0.75f) };
    public static readonly Material COLOR_GOLD = new Material(Shader.Find("Standard")) { color = new Color(1f, 0.84f, 0f) };

    // Cle (32 caracteres) et vecteur (16 caracteres) du chiffrement de la sauvegarde
    public const string sKy = "q7Lm2Xv9Rt4Bn8Kp3Wd6Hs1Zf5Jc0Ga7";
    public const string sIV = "T3n8Qx5Vb1Mk6Ry2";

    public const string LEADERBOARD_ID = BallDestructorRessources.leaderboard_ranking;
}
