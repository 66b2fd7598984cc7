using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Loads build scene 1 after the delay; the delay is read once, in Start.
/// </summary>
public class ChangeAfter5s : MonoBehaviour
{
    public float amountofSecond=5f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("EnterNextScene", amountofSecond);
    }

    public void EnterNextScene()
    {
        SceneManager.LoadScene(1);
    }
}
