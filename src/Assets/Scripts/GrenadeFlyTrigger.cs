/*
 * When an "enemy" or "bullet" collider enters this trigger, it sends ActivatonOnSphereTrigger to
 * MainObject; the message is ignored if MainObject has no such method.
 */
using UnityEngine;

public class GrenadeFlyTrigger : MonoBehaviour
{
    public GameObject MainObject;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "enemy" || other.gameObject.tag == "bullet")
        {
            MainObject.SendMessage("ActivatonOnSphereTrigger", SendMessageOptions.DontRequireReceiver);

        }
    }


}
