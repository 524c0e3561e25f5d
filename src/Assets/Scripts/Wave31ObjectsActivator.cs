/*
 * Hides four scene objects at start and shows each again once the global wave number equals 31,
 * using a flag per object so each activation happens once.
 */
using UnityEngine;
public class Wave31ObjectsActivator : MonoBehaviour
{
    GameObject PlayerBody1;
    bool OneShotActivatePlayerBody1;
    GameObject PlayerBody2;
    public GameObject MechatronikaRoom;
    bool OneShotActivateMechatronikaRoom;
    GameObject Personal;
    bool OneShotActivatePersonal;
    GameObject SecretYard;
    bool OneShotActivateSecretYard;
    
    private void Start()
    {
        // GameObject.Find returns only active objects, so each is looked up before
        // SetActive(false). A missing name gives null, and SetActive then throws.
        MechatronikaRoom = GameObject.Find("MechatronikaRoom");
        MechatronikaRoom.SetActive(false);
        PlayerBody1 = GameObject.Find("PlayerBody1");
        PlayerBody1.SetActive(false);
        Personal = GameObject.Find("Personal");
        Personal.SetActive(false);
        SecretYard = GameObject.Find("SecretYard");
        SecretYard.SetActive(false);
    }
    private void Update()
    {
        // Once its flag is set, later wave changes leave the object as it is, and nothing here
        // hides it again.
        if (@global.WaveNumber == 31 && OneShotActivatePlayerBody1 == false)
            {
                PlayerBody1.SetActive(true);
                OneShotActivatePlayerBody1 = true;
            }
        if (@global.WaveNumber == 31 && OneShotActivateMechatronikaRoom == false)
            {
                MechatronikaRoom.SetActive(true);
                OneShotActivateMechatronikaRoom = true;
            }
        if (@global.WaveNumber == 31 && OneShotActivatePersonal == false)
            {
                Personal.SetActive(true);
                OneShotActivatePersonal = true;
            }
        if (@global.WaveNumber == 31 && OneShotActivateSecretYard == false)
            {
                SecretYard.SetActive(true);
                OneShotActivateSecretYard = true;
            }
    }
}
