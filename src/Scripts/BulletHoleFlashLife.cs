/*
 * Shows a flash decal with a random roll around z that shrinks from scale to nothing and is then
 * destroyed.
 */
using UnityEngine;

public class BulletHoleFlashLife : MonoBehaviour {
	
    Vector3 euler;
    public float alpha = 1.0f;
    public float scale = 7f;
    public float SpeedAlpha = 1f;
    public Renderer rend;

    void Start()
    {

        GetComponent<Renderer>();
        transform.localScale = Vector3.one * scale;
        euler = transform.eulerAngles;
        euler.z = UnityEngine.Random.Range(0f, 360f);
        transform.eulerAngles = euler;

    }

    void Update()
    {
    
    	if (alpha > 0) alpha -= SpeedAlpha * Time.deltaTime ;
    	
      	// Shrinks 8 times faster than alpha fades. With scale 7 and SpeedAlpha 1, the object is
      	// gone after about 0.875 s.
      	if (scale > 0) scale -= SpeedAlpha * 8 * Time.deltaTime;
    	
    	transform.localScale = Vector3.one * scale;

		if (scale <= 0) Destroy(gameObject);
    
    }
    

}
