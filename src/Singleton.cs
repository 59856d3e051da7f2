using UnityEngine;

/// <summary>
/// One instance of T in the current scene, reached through Instance; null while none exists.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
