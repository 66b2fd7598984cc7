using UnityEngine;
using UnityEngine.UI;
public class set : MonoBehaviour {
    public AudioSource asound;
    public Slider volumeSlider;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Volume follows the slider every frame, so no slider event needs to be hooked up.
        SetSound();
    }
    public void SetSound()//改变声音
    {
        asound.volume = volumeSlider.value;
    }

}
