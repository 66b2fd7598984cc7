/*
 * Each call swaps the first child's Text between two fixed labels; any other text becomes the
 * first label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseFight : MonoBehaviour
{
    public void ChangeChar()
    {
        if (transform.GetChild(0).GetComponent<Text>().text == "暂停")
        {
            transform.GetChild(0).GetComponent<Text>().text = "战斗";
        }
        else
        {
            transform.GetChild(0).GetComponent<Text>().text = "暂停";
        }
    }
}
