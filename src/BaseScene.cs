using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A scene's manager: the back key calls OnBaseBack, and scene moves remember the scene they
/// left so LoadPrevScene can return to it.
/// </summary>
public class BaseScene : MonoBehaviour
{
    private static string prevScene;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            OnBaseBack();
    }

    protected virtual void OnBaseBack()
    {
    }

    public void LoadSceneSavePrev(string scene)
    {
        prevScene = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(scene);
    }

    public void LoadPrevScene()
    {
        if (string.IsNullOrEmpty(prevScene))
            return;
        SceneManager.LoadScene(prevScene);
    }
}
