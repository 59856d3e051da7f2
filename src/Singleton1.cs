using UnityEngine;

/// <summary>
/// A Singleton whose object is kept across scene loads. It shares Instance with Singleton&lt;T&gt;.
/// </summary>
public class Singleton1<T> : Singleton<T> where T : MonoBehaviour
{
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }
}
