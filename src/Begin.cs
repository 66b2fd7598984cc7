/*
 * Start wires the two buttons: one loads the scene at build index 2, the other quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Begin : MonoBehaviour
{
    public Button begin;
    public Button quit;
    void Start()
    {
        begin.onClick.AddListener(BeginGame);
        quit.onClick.AddListener(QuitGame);
    }
    void QuitGame()
    {
        Application.Quit();
    }
    void BeginGame()
    {
        SceneManager.LoadScene(2);
    }
}
