using UnityEngine;
using UnityEngine.SceneManagement;
public class to_createchar : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Finds the active object named "Button" and makes its click load the createchar scene.
        GameObject btnObj = GameObject.Find("Button");

        btnObj.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { 
        GoNextScene(btnObj); });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    //跳转场景的方法
    public void GoNextScene(GameObject btnObj) {
        SceneManager.LoadScene("createchar");
    }
}
