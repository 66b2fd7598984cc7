using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class logingame : MonoBehaviour {

	void Start () {
    }

    void OnClick()
    {
        SceneManager.LoadScene("Scenes2");
    }
}
