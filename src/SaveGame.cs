/*
 * Keeps an int array in Save.json under the persistent data path. Start fills masg with 0 to 9,
 * then takes the saved array instead if the file exists, and OnApplicationQuit writes sv back as
 * JSON. After Start, masg and sv.mas are the same array, so changes to its elements are saved.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// JsonUtility handles only Serializable types and their public fields, so mas must stay public.
/// </summary>
[System.Serializable]
public class Save
{
    public int[] mas;
}

public class SaveGame : MonoBehaviour
{

    Save sv = new Save();
    string path;

    public int[] masg = new int[10];
    // Use this for initialization
    void Start()
    {
        path = Path.Combine(Application.persistentDataPath, "Save.json");

        for (int i = 0; i < masg.Length; i++)
        {
            masg[i] = i;
        }

        if (File.Exists(path))
        {
            sv = JsonUtility.FromJson<Save>(File.ReadAllText(path));
            masg = sv.mas;
            Debug.Log(sv.mas);

        }
        else
        {
            sv.mas = masg;
        }

       

    }

    private void OnApplicationQuit()
    {
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }

    // Update is called once per frame
    void Update()
    {

    }

}
