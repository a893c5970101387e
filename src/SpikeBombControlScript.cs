/*
 * Waits for its public IsBlasted flag to be set. On the first blasted frame it scatters 10 to 19
 * spikes from its position, plays an effect and a sound, and then removes itself on the eleventh
 * blasted frame. Each spike is aimed at a random ordinary bat, a random big bat or a random point
 * in the roam box, with equal odds. If it is never blasted, it removes itself after 502 frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpikeBombControlScript : MonoBehaviour {

	public GameObject oneSpike;
	public GameObject splEffect;
	public AudioClip splEffectSound;
	private int birthCounter1, deathCounter1;
	public bool IsBlasted;
	private int NoOfSpikes;
	private bool IsSpikesCreatedWhileDying;
	private float sfxValue;
	private int randTargetFix;

	private Vector3 
	batRoamMin = new Vector3(-50,30,-10),
	batRoamMax = new Vector3(50,60,10);

	void Awake () {
		birthCounter1 = 0;
		deathCounter1 = 0;
		IsSpikesCreatedWhileDying = false;
		// The int overload excludes 20, so the count is 10 to 19.
		NoOfSpikes = Random.Range(10,20);
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
	}

	void GenerateSpikes(){
		for(int i=0;i<NoOfSpikes;i++){
			GameObject oneSpikeN =(GameObject) Instantiate(oneSpike,transform.position, Quaternion.identity);
			// Cases 0, 1 and 2 each have a one-in-three chance; a bat case with no tagged bats
			// falls back to a random roam point.
			randTargetFix = Random.Range(0,3);
			if(randTargetFix == 0)
				oneSpikeN.GetComponent<SpikeControlScript>().targetPosition = GetASpikeTargetPosition1();
			else if(randTargetFix == 1)
				oneSpikeN.GetComponent<SpikeControlScript>().targetPosition = GetASpikeTargetPosition2();
			else
				oneSpikeN.GetComponent<SpikeControlScript>().targetPosition = GetARandomDestinationInRange();
		}
	}

		
	Vector3 GetASpikeTargetPosition1(){
		List<GameObject> AnimBatsList = new List <GameObject>();
		foreach(GameObject oneAnimBat in GameObject.FindGameObjectsWithTag("AnimBat")){
			if(oneAnimBat != null)
				AnimBatsList.Add(oneAnimBat);
		}
		// An empty tag search falls back to a random roam point, so every spike always gets a
		// target.
		if(AnimBatsList.Count > 0){
			int idx = Random.Range(0,AnimBatsList.Count);
			return AnimBatsList[idx].transform.position;
		}
		else
			return GetARandomDestinationInRange();
	}
	Vector3 GetASpikeTargetPosition2(){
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
		if(IsBlasted){
			deathCounter1++;
			if(!IsSpikesCreatedWhileDying){
				GenerateSpikes();
				Instantiate(splEffect,transform.position,Quaternion.identity);
				AudioSource.PlayClipAtPoint(splEffectSound,transform.position, sfxValue);
				IsSpikesCreatedWhileDying = true;
			}
			// deathCounter1 reaches 11 on the eleventh blasted frame, which gives the effect that
			// many frames before removal.
			if(deathCounter1%11 == 0)
				Destroy(gameObject);
		}
		else{
			birthCounter1++;
			// birthCounter1 exceeds 501 on the 502nd unblasted frame, so an unblasted bomb's
			// lifetime is capped in frames, not seconds.
			if(birthCounter1 > 501)
				Destroy(gameObject);
		}
	}
}
