/*
 * Gives a bullet hole a random size of 1 to 1.5 and a random z roll, then destroys it after alpha
 * fades from 1 at one unit per second.
 */
using UnityEngine;

public class BulletHoleLife : MonoBehaviour {
	
    Vector3 euler;
    float alpha = 1.0f;
    float scale = 5f;

    void Start()
    {

        alpha = Random.Range(1f, 1f);

        transform.localScale = Vector3.one * Random.Range(1f, 1.5f);

        euler = transform.eulerAngles;
        euler.z = UnityEngine.Random.Range(0f, 360f);
        transform.eulerAngles = euler;

    }

    void Update()
    {
    
    	if (alpha > 0) alpha -= 1 * Time.deltaTime ;

if (alpha <= 0) Destroy(gameObject);
    
    }
    

}
