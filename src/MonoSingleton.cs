using UnityEngine;


/// <summary>
/// Lazy singleton: finds an existing component or creates a new GameObject holding one.
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    #region private members 	
    /// <summary> 	
    /// Instance of the singleton class. 	
    /// </summary> 	
    private static T instance = null;
    #endregion

    #region public properties 	
    public static T Instance
    {
        get
        {
            // try to find an instance in the scene if none is known yet.  
            instance = instance ?? (FindObjectOfType(typeof(T)) as T);
            // create one, because its still not there.  
            instance = instance ?? new GameObject(typeof(T).ToString(), typeof(T)).GetComponent<T>();
            // return the instance.  
            return instance;
        }
    }

    void OnApplicationQuit()
    {
        // Cleared on quit so no new instance is created during teardown.
        instance = null;
    }
    #endregion
}
