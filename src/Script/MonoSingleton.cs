/*
 * Gives each subclass T one shared instance. The first read of Instance finds a T already in the
 * scene, or creates a new GameObject carrying T. Awake registers the first component that awakens,
 * and the reference is cleared when the application quits.
 */
using UnityEngine;
 
public abstract class MonoSingleton<T> : MonoBehaviour
        where T : MonoSingleton<T>
{
    private static T instance;
 
    public static T Instance
    {
        get
        {
            if (MonoSingleton<T>.instance == null)
            {
                MonoSingleton<T>.instance = FindObjectOfType(typeof(T)) as T;
                if (MonoSingleton<T>.instance == null)
                {
                    MonoSingleton<T>.instance = new GameObject("Vellor Single of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                }
            }
            return MonoSingleton<T>.instance;
        }
    }
 
    private void Awake()
    {
        // A later duplicate does not replace the stored instance, but its component stays alive.
        if (MonoSingleton<T>.instance == null)
        {
            MonoSingleton<T>.instance = this as T;
        }
    }
 
    private void OnApplicationQuit()
    {
        MonoSingleton<T>.instance = null;
    }
}
