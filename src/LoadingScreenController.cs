using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenController : MonoBehaviour
{
    public GameObject RootPanel;
    public GameObject GameSceneScreen;

    private void Start()
    {
        // Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(this);

        CodeControl.Message.AddListener<ShowLoadingScreenMessage>(OnShowLoadingScreenHandler);

        // Load the Main Scene only when Loading Screen is ready
        SceneManager.LoadSceneAsync(Constants.MAIN_SCENE);
    }

    /// <summary>
    /// Only visibility is used; the topic carried by the message is ignored here.
    /// </summary>
    protected void OnShowLoadingScreenHandler(ShowLoadingScreenMessage msg)
    {
        RootPanel.SetActive(msg.Visible);
    }
}
