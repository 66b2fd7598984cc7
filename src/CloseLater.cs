/*
 * Whenever the object is enabled, it schedules its own deactivation after secondAmount seconds,
 * one by default.
 */
using UnityEngine;

public class CloseLater : MonoBehaviour
{
    public float secondAmount = 1f;
    public void CloseItself()
    {
        gameObject.SetActive(false);
    }
    public void CloseItLater()
    {
        Invoke("CloseItself", secondAmount);
    }
    private void OnEnable()
    {
        CloseItLater();
    }
}
