using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Record du meilleur score dans les PlayerPrefs : niveau, data (score), temps (temps de jeu) et
/// sauv ("1" une fois le score accepte par le classement), chaque valeur chiffree en AES avec la
/// cle et le vecteur donnes, puis en Base64.
/// </summary>
public class TextureOther : Singleton<TextureOther>
{
    // Lit une valeur entiere, ou def si elle n'a jamais ete sauvee
    public int getInt(string key, string iv, string name, int def)
    {
        if (!PlayerPrefs.HasKey(name))
            return def;
        return int.Parse(dechiffre(key, iv, PlayerPrefs.GetString(name)));
    }

    public void saveAll(string key, string iv, int niveau, int score, float temps, string sauv)
    {
        PlayerPrefs.SetString("niveau", chiffre(key, iv, niveau.ToString()));
        PlayerPrefs.SetString("data", chiffre(key, iv, score.ToString()));
        PlayerPrefs.SetString("temps", chiffre(key, iv, temps.ToString(CultureInfo.InvariantCulture)));
        saveSauv(key, iv, sauv);
    }

    public void saveSauv(string key, string iv, string sauv)
    {
        PlayerPrefs.SetString("sauv", chiffre(key, iv, sauv));
    }

    public bool isSauv(string key, string iv)
    {
        return PlayerPrefs.HasKey("sauv") && dechiffre(key, iv, PlayerPrefs.GetString("sauv")) == "1";
    }

    // Un record a ete sauve
    public bool controle()
    {
        return PlayerPrefs.HasKey("data");
    }

    private static string chiffre(string key, string iv, string valeur)
    {
        using (Aes aes = cree(key, iv))
        {
            byte[] octets = Encoding.UTF8.GetBytes(valeur);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(octets, 0, octets.Length));
        }
    }

    private static string dechiffre(string key, string iv, string valeur)
    {
        using (Aes aes = cree(key, iv))
        {
            byte[] octets = Convert.FromBase64String(valeur);
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(octets, 0, octets.Length));
        }
    }

    private static Aes cree(string key, string iv)
    {
        Aes aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(key);
        aes.IV = Encoding.UTF8.GetBytes(iv);
        return aes;
    }
}
