using UnityEngine;

/// <summary>
/// Le premier appel a Instance cree un GameObject portant T et le garde avec DontDestroyOnLoad,
/// il survit donc au chargement d'une scene.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject singleton = new GameObject("(singleton) " + typeof(T));
                    instance = singleton.AddComponent<T>();
                    DontDestroyOnLoad(singleton);
                }
            }
            return instance;
        }
    }
}
