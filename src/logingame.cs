/*
 * Loads the scene named Scenes2 when the Button on this GameObject is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class logingame : MonoBehaviour {

	void Start () {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        SceneManager.LoadScene("Scenes2");
    }
}
