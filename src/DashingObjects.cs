/*
 * Switches on one randomly chosen object from DashObjs, and for levels other than 0, 2, 3 and 4
 * also one random location. Random.Range's upper bound is exclusive, so each entry can be chosen;
 * DashObjs must hold at least one entry.
 */
using UnityEngine;

public class DashingObjects : MonoBehaviour {

    public GameObject[] DashObjs;
    GameObject RandomObj;
    public GameObject[] Locations;
    GameObject RandomLocation;

	void Start () {
        Debug.LogError(ThirdPersonController.LevelNum);

        RandomObj = DashObjs[Random.Range(0, DashObjs.Length)];
        RandomObj.SetActive(true);
        if(ThirdPersonController.LevelNum==0 || ThirdPersonController.LevelNum==2 || ThirdPersonController.LevelNum==3 || ThirdPersonController.LevelNum == 4)
        {
            return;

        }
	    RandomLocation = Locations[Random.Range(0,Locations.Length)];
	    RandomLocation.SetActive (true);

    }


}
