/*
 * An empty behaviour: its Start and Update do nothing.
 */
using UnityEngine;


public class TeleportEnabled : MonoBehaviour {
    
 

 
	void Start () {	
	
	}
	
	void Update () {
	
	}	
	
}
