using UnityEngine;

public class BomberPath : MonoBehaviour
{
	
    public Animation _Animation;
	
	// Use this for initialization
	void Start () {
		
        // The "Take 001" clip runs at one tenth of its normal speed.
        _Animation["Take 001"].speed = 0.1f;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
