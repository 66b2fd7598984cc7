using UnityEngine;
using UnityEngine.SceneManagement;
public class to_gamesetting : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Finds the active object named "Button 4" and makes its click load the gamesetting scene.
        GameObject btnObj = GameObject.Find("Button 4");

        btnObj.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { 
        GoNextScene(btnObj); });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    //跳转场景的方法
    public void GoNextScene(GameObject btnObj) {
        SceneManager.LoadScene("gamesetting");
    }
}
