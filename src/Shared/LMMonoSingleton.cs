using UnityEngine;

/// <summary>
/// The one instance of a manager, made on a new GameObject the first time it is asked for.
/// </summary>
public static class LMMonoSingleton<T> where T : MonoBehaviour, new()
{
    private static T sInstance;

    public static T GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
        }
        return sInstance;
    }
}
