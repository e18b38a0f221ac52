/*
 * On Awake spawns the level prefab at the origin; Selected_Level is 1-based, so level 3 uses index
 * 2.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {


    public Transform[] levelsArray;

    public Vector3[] PlayerPOs;

    void Awake()
    {
       
            Instantiate(levelsArray[Constant.Selected_Level-1], new Vector3(0, 0, 0), Quaternion.identity);
  
    }

	// Use this for initialization
	void Start ()
    {
       
	}
}
