/*
 * Moves the object right at speed units per second; once x reaches 223, it also moves down every
 * frame.
 */
using UnityEngine;
public class move : MonoBehaviour
{
    public float speed=1;
    void Start ()
	{
    }
	
	// Update is called once per frame
	void Update ()
	{
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    if (transform.position.x>=223)
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime);
    }

    }
}
