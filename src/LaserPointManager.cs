/*
 * While weapon 8 is selected, moves the LaserPoint object to where a ray through the screen centre
 * hits and turns it toward the camera. All objects are found by name in Start, so they must exist
 * at that point.
 */
using UnityEngine;
public class LaserPointManager : MonoBehaviour
{
	private GameObject LaserPoint;
	
	private Camera MainCameraComponent;
	private GameObject MainCameraGO;

	public LayerMask _LayerMask;

	public Renderer LaserPointDef;
	public GameObject LaserPointDefGO;

	public GameObject Weapon8ShotPoint2;
	private void Start()
	{
		LaserPoint = GameObject.Find ("LaserPoint");
		LaserPointDefGO = GameObject.Find ("LaserPointDef");

		LaserPointDef = LaserPointDefGO. GetComponent<Renderer>();
		
		MainCameraComponent = GameObject.Find("MainCamera").GetComponent<Camera>();
		MainCameraGO = GameObject.Find("MainCamera");
	}

	private void Update()
	{
	if(global.WeaponSelect == 8)
	{
			if(!LaserPoint.activeSelf)
			LaserPoint.SetActive(true);
			
			if(!LaserPointDef.enabled)
			LaserPointDef.enabled = true;
			
			
			
			// The ray is limited to 1500 units and _LayerMask. On a miss the point keeps its last
			// position.
			if (Physics.Raycast(MainCameraComponent.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2)), out RaycastHit raycast, 1500, _LayerMask))
			{
                    LaserPoint.transform.position = raycast.point;
                    LaserPoint.transform.LookAt(MainCameraGO.transform);

            }

		}else
		{
		// Other weapons only hide the LaserPointDef renderer; LaserPoint stays active.
		if(LaserPointDef.enabled)
		LaserPointDef.enabled = false;
		}
	}
}
