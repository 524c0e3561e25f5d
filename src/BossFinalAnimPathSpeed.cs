/*
 * Starts the object 1200 to 1700 units above its placed local position and eases it back down each
 * frame at a random speed. A slowed looping animation plays until OffMove stops it, while the
 * easing continues.
 */
using UnityEngine;

public class BossFinalAnimPathSpeed : MonoBehaviour
{

    public Animation _Animation;

    public Vector3 endLocalPosition;


    private float Speed;

    void Start()
    {
        _Animation["Loop"].speed = 0.05f;
        _Animation.Play("Loop");




        endLocalPosition = transform.localPosition;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Random.Range(1200, 1700), transform.localPosition.z);

        Speed = Random.Range(0.4f, 0.6f);
    }


    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, endLocalPosition, Time.deltaTime * Speed);

    }

    private void OffMove()
    {
        _Animation.Stop();
    }
}
