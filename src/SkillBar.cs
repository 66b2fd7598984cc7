using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Start and Update are empty, so attaching this component changes nothing.
/// </summary>
public class SkillBar : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
