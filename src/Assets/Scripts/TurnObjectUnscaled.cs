/*
 * Rotates the object each frame by per-axis speeds in degrees per second, using unscaled time so
 * Time.timeScale has no effect.
 */
using UnityEngine;


public class TurnObjectUnscaled : MonoBehaviour
{
	public  float x_speed;
	public  float y_speed;

	public  float z_speed;

	void  Start (){
	}
	void  Update (){
		transform.Rotate( Time.unscaledDeltaTime * x_speed,  Time.unscaledDeltaTime * y_speed,  Time.unscaledDeltaTime * z_speed);
	}
}
