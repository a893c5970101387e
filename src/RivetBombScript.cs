/*
 * Moves a fired bomb along its direction until it reaches z = 0. On the first blasted frame it
 * spawns its rivets, a splash effect and a sound, and it removes itself on the eleventh blasted
 * frame. Its direction is set by whatever spawns it, and its volume comes from the saved SFX level
 * in PlayerPrefs, treated as a percentage. The target helpers pick a random tagged bat's position
 * and fall back to a random point in the roam box.
 */
using UnityEngine;
using System.Collections.Generic;

public class RivetBombScript : MonoBehaviour {

	public GameObject oneRivet;
	public GameObject splEffect;
	public AudioClip splEffectSound;
	public Vector3 rivetBombDirection;
	private int birthCounter1, deathCounter1;
	public bool IsBlasted;
	private int NoOfRivets;
	private bool IsRivetsCreatedWhileDying;
	private float sfxValue;
	private int randTargetFix;

	private Vector3 
	batRoamMin = new Vector3(-50,30,-10),
	batRoamMax = new Vector3(50,60,10);

	void Awake () {
		birthCounter1 = 0;
		deathCounter1 = 0;
		IsRivetsCreatedWhileDying = false;
		NoOfRivets = 1;
		// A saved level of 75 becomes a volume of 0.75; dividing by 100.0f keeps the fraction
		// instead of truncating it to 0.
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
	}

	void GenerateRivets(){
		for(int i=0;i<NoOfRivets;i++){
			Instantiate(oneRivet,transform.position, Quaternion.identity);
			randTargetFix = Random.Range(0,3);
		}
	}

	Vector3 GetARivetTargetPosition1(){
		List<GameObject> AnimBatsList = new List <GameObject>();
		foreach(GameObject oneAnimBat in GameObject.FindGameObjectsWithTag("AnimBat")){
			if(oneAnimBat != null)
				AnimBatsList.Add(oneAnimBat);
		}
		if(AnimBatsList.Count > 0){
			// The int overload of Random.Range excludes its upper bound, so idx is always a valid
			// list index.
			int idx = Random.Range(0,AnimBatsList.Count);
			return AnimBatsList[idx].transform.position;
		}
		else
			return GetARandomDestinationInRange();
	}
	Vector3 GetARivetTargetPosition2(){
		List<GameObject> AnimBigBatsList = new List <GameObject>();
		foreach(GameObject oneAnimBigBat in GameObject.FindGameObjectsWithTag("AnimBigBat")){
			if(oneAnimBigBat != null)
				AnimBigBatsList.Add(oneAnimBigBat);
		}
		if(AnimBigBatsList.Count > 0){
			int idx = Random.Range(0,AnimBigBatsList.Count);
			return AnimBigBatsList[idx].transform.position;
		}
		else
			return GetARandomDestinationInRange();
	}

	Vector3 GetARandomDestinationInRange(){
		float x,y,z;
		x = Random.Range(batRoamMin.x,batRoamMax.x);
		y = Random.Range(batRoamMin.y,batRoamMax.y);
		z = Random.Range(batRoamMin.z,batRoamMax.z);
		return new Vector3(x,y,z);
	}

	void Update () {
		// Translate moves in local space by direction × 2 per second, so the speed depends on the
		// direction vector's length.
		transform.Translate(rivetBombDirection*2.0f *  Time.deltaTime);
		// Any position with z at or beyond 0 blasts the bomb; IsBlasted is public, so other code
		// can set it too.
		if(transform.position.z >= 0.0f)
			IsBlasted = true;
		if(IsBlasted){
			deathCounter1++;
			// The flag makes spawning, the effect and the sound happen once, even though this
			// branch runs on every blasted frame.
			if(!IsRivetsCreatedWhileDying){
				GenerateRivets();
				Instantiate(splEffect,transform.position,Quaternion.identity);
				AudioSource.PlayClipAtPoint(splEffectSound,transform.position, sfxValue);
				IsRivetsCreatedWhileDying = true;
			}
			// deathCounter1 reaches 11 on the eleventh blasted frame, so the bomb lingers that
			// many frames before it is removed.
			if(deathCounter1%11 == 0)
				Destroy(gameObject);
		}
	}
}
