using UnityEngine;

/// <summary>
/// The scene's prefabs, looked up by name.
/// </summary>
public class PrefabManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _prefabs;

    public GameObject GetObject(string name)
    {
        foreach (GameObject prefab in _prefabs)
        {
            if (prefab.name == name)
                return prefab;
        }
        return null;
    }
}
