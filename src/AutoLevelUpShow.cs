/*
 * Each call flips the first child's Text between two fixed labels; any other starting text becomes
 * the first label.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoLevelUpShow : MonoBehaviour
{
    public void ChangeChar()
    {
        if (transform.GetChild(0).GetComponent<Text>().text == "自动升级")
        {
            transform.GetChild(0).GetComponent<Text>().text = "手动升级";
        }
        else
        {
            transform.GetChild(0).GetComponent<Text>().text = "自动升级";
        }
    }
}
