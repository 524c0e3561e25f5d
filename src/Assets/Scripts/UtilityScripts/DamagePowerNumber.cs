/*
 * Floating damage label that shows -Value, turns to match the MainCamera rotation each frame and
 * destroys itself after 2.3 seconds.
 */
using UnityEngine;
using TMPro;

public class DamagePowerNumber : MonoBehaviour
{
    public TextMeshPro DamageText;
    public GameObject DamageTextGO;

    private GameObject MainCamera;

    public int Value;

    void Start()
    {
        MainCamera = GameObject.Find("MainCamera");

        Destroy(gameObject, 2.3f);
    }

    void Update()
    {
        DamageText.text = "-" + Value;

        transform.rotation = MainCamera.transform.rotation;
    }
}
