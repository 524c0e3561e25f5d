using UnityEngine;


public class CursorVisible : MonoBehaviour
{
    private float Timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Cursor state is reapplied every 0.3 s of unscaled time, so it still updates while time
        // is paused or slowed.
        if(Timer >= 0)
            Timer -= Time.unscaledDeltaTime;
        
        if(Timer < 0){
            Timer = 0.3f;
            if(global.Menu == true){
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
            else{
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }
}
