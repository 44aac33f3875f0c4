/*
 * Gives base folder paths, each ending in a slash, for reading data files: the streaming assets
 * folder when running in the editor and the persistent data folder everywhere else.
 */
using UnityEngine;

public class ApplicationData : MonoBehaviour
{
    public static string ExcelPath
    {
        get
        {
            string _path = "";
            if (Application.isEditor)
            {
                _path = Application.streamingAssetsPath + "/";
            }
            else
            {
                _path = Application.persistentDataPath + "/";
            }
            return _path;
        }
    }
    private static bool isCopyFile = false;
    /// <summary>
    /// Stays an empty string until some ApplicationData component has run Awake, so code that reads
    /// it before then gets an empty path.
    /// </summary>
    public static string dataPath = "";
    private void Awake()
    {
        dataPath = Application.persistentDataPath + "/";
    }
}
