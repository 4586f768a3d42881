using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Static, so any script can reload a scene without holding a GameManager instance.
    /// </summary>
    public static void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
