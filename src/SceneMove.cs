/*
 * Loads the scene named in SceneName through BaseScene, triggered either by a Button on the same
 * object or by a click on its BoxCollider2D.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SceneMove : MonoBehaviour
{
    [SerializeField]
    private string SceneName;

    Vector3 oldPod;
    Vector3 fp;
    float DragDistance = 0.5f;

    BoxCollider2D col;

    void Awake()
    {
        col = GetComponent<BoxCollider2D>();

        Button btn = GetComponent<Button>();

        if(btn != null)
        {
            btn.onClick.AddListener(LoadScene);
        }
    }

    void OnMouseUpAsButton()
    {
        if (col == null) return;
        // Clicks that land on UI are ignored, so a tap through a panel does not change scene.
        if (EventSystem.current.IsPointerOverGameObject())
            return;

        LoadScene();
    }

    void LoadScene()
    {
        FindObjectOfType<BaseScene>().LoadSceneSavePrev(this.SceneName);
    }

}
