/*
 * Awake switches the screen to auto-rotation mode, then turns off rotation to each of the four
 * orientations.
 */
using UnityEngine;

public class CellphoneOrientation : MonoBehaviour
{
    private void Awake()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }
}
