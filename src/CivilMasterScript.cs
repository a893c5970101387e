/*
 * Spawns animCivilian instances, one per frame, once the environment boss reports
 * IsInitialSettingsDone and the game controller has loaded its first info with civilians enabled
 * for the level. Spawning stops when NoOfCiviliansGenerated reaches NoOfCivilianPresent. Each
 * civilian is placed 45 units above a randomly chosen SecPost object. Awake caches both controller
 * scripts, so objects tagged EnvBoss and GameController must exist when this script wakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CivilMasterScript : MonoBehaviour {
	
	private HashIDs hash;
	public GameObject animCivilian;
	
	public List<GameObject> lstSecPosts=new List<GameObject>();
	
	private GameObject localEnvBoss;
	private EnvironmentControlScript localEnvBossScript;
	
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	
	private Vector3 secPostHeight=new Vector3(0,45,0);
	
	private int localCivilNumber;
	
	private GUIStyle customStyle1;
	
	private int NoOfCiviliansGenerated;
	
	void Awake () {
		
		
		customStyle1=new GUIStyle();
		customStyle1.fontSize=40;
		customStyle1.normal.textColor=Color.white;
		
		localEnvBoss=GameObject.FindGameObjectWithTag("EnvBoss");
		localEnvBossScript=localEnvBoss.GetComponent<EnvironmentControlScript>();
		
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
	}
	
	void Update () {
		// NoOfCiviliansGenerated starts at 0, so a level with NoOfCivilianPresent of 4 spawns
		// civilians on four consecutive frames.
		if(localEnvBossScript.IsInitialSettingsDone && localGameControllerMaster.IsFirstInfoGotLoaded && localGameControllerMaster.IsCivilianPresentForThisLevel && NoOfCiviliansGenerated<localGameControllerMaster.NoOfCivilianPresent){
			Instantiate(animCivilian,GetCivilianPositionAccordingToLevel(),transform.rotation);
			NoOfCiviliansGenerated++;
		}
	}
	
	Vector3 GetCivilianPositionAccordingToLevel(){
		
		CheckHowManySecPostsAreThere();
		
		// The integer Random.Range excludes its upper bound, so it picks index 0, 1 or 2. At least
		// three SecPost-tagged objects must therefore exist.
		int randomPos=Random.Range(0,3);
		
		Vector3 refVector=lstSecPosts[randomPos].transform.position+secPostHeight;
		
		return refVector;
	}
	
	/// <summary>
	/// The list is rebuilt on every spawn, so SecPost objects added or removed between spawns are
	/// picked up.
	/// </summary>
	void CheckHowManySecPostsAreThere() {
		lstSecPosts.Clear();
		
		GameObject[] gos;
		
		gos=GameObject.FindGameObjectsWithTag("SecPost");
		
		foreach (GameObject go in gos) {
			if(go!=null){
				lstSecPosts.Add(go);
			}
		}
	}
	
	void OnGUI(){
	}
	
}
