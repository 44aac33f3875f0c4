/*
 * Base of the game's singletons. Instance is the one set by the class itself, else the one in the
 * scene, else a new GameObject carrying T. Init runs once for each instance that Instance hands out.
 * Subclasses keep their own Awake, so the base has none.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T instance;
    private bool isInit;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            if (!instance.isInit)
            {
                instance.isInit = true;
                instance.Init();
            }
            return instance;
        }
        set { instance = value; }
    }

    protected virtual void Init()
    {
    }
}
