/*
 * Each call switches the first child's Text between two fixed labels; any other starting text is
 * set to the first label.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotStopChange : MonoBehaviour
{
    public void ChangeChar()
    {
        if (transform.GetChild(0).GetComponent<Text>().text == "连续")
        {
            transform.GetChild(0).GetComponent<Text>().text = "单次";
        }
        else
        {
            transform.GetChild(0).GetComponent<Text>().text = "连续";
        }
    }
}
