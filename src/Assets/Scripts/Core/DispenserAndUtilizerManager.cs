/*
 * Start and Update are both empty, so this component does nothing.
 */
using UnityEngine;

public class DispenserAndUtilizerManager : MonoBehaviour
{
    private void Start()
    {
        
    }

    void Update()
    {
        
    }

}
