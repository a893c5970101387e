/*
 * Runs one sticky net from spawn to expiry. The first Update plays the "Open" animation. From then
 * on, every frame flags each object tagged AnimBat or AnimBigBat that lies within 25 units of the
 * net's spawn point as paused by the net. On the 501st Update it clears that flag on every bat of
 * both tags, destroys itself and spawns the splash effect where it stands.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlueControlScript : MonoBehaviour {
	private Vector3 batBoundSize = new Vector3(4.0f,4.0f,4.0f);
	public GameObject splEffectOne;
	public Vector3 targetPosition;
	private Vector3 startPosition;
	private float distanceFromPivot;
	private int birthCounter;
	private bool IsItExpanded;
	
	void Awake(){
		startPosition = this.transform.position;
		distanceFromPivot = 40.0f;
		birthCounter = 0;
		IsItExpanded = false;
	}
	
	void Update () {
	birthCounter ++;

	// Only the first Update enters here, since the flag is never reset; the catching checks below
	// then run from that same frame on.
	if(!IsItExpanded){
		animation.Play ("Open");
		IsItExpanded = true;
	}
	
	if(IsItExpanded){
		CheckCollisionWithAnimBats ();
		CheckCollisionWithAnimBigBats ();
	
		// birthCounter starts at 0 and rises once per Update, so this first holds on the 501st
		// frame, about 8 seconds at 60 frames per second.
		if(birthCounter % 501 == 0){ //After it reaches close
			ReleaseAllCaughtBats();
			ReleaseAllCaughtBigBats();
			// Destroy takes effect at the end of the frame, so transform.position can still be
			// read for the Instantiate below.
			Destroy (gameObject);
			Instantiate(splEffectOne,transform.position,Quaternion.identity);
		}
	}
	}
		
	Bounds ReturnBatBound(Vector3 positionBat){
		return new Bounds(positionBat,batBoundSize);
	}
	
	
	void CheckCollisionWithAnimBigBats(){
		List<GameObject> animObjectList = new List<GameObject>();
		animObjectList.Clear ();
		foreach(GameObject animBatObject in GameObject.FindGameObjectsWithTag("AnimBigBat")){
			if(animBatObject != null)
				animObjectList.Add (animBatObject);
		}
		
		if(animObjectList.Count > 0){
			for(int i1 = 0; i1 < animObjectList.Count; i1++){
				// Distance is measured from startPosition, captured in Awake, not from the net's
				// current position; this method only sets the flag, and the release methods clear
				// it.
				if(Vector3.Distance(animObjectList[i1].transform.position,startPosition) < 25.0f)
					animObjectList[i1].GetComponent<EvilBigBatOneScript>().IsGotPausedByNet = true;
			}
		}
		
	}
	
	void ReleaseAllCaughtBats(){
		List<GameObject> animObjectList = new List<GameObject>();
		animObjectList.Clear ();
		foreach(GameObject animBatObject in GameObject.FindGameObjectsWithTag("AnimBat")){
			if(animBatObject != null)
				animObjectList.Add (animBatObject);
		}
		
		if(animObjectList.Count > 0){
			for(int i1 = 0; i1 < animObjectList.Count; i1++){
				// Clears the flag on every tagged bat, whatever its distance.
				if(animObjectList[i1].GetComponent<EvilBatOneScript>().IsGotPausedByNet)
					animObjectList[i1].GetComponent<EvilBatOneScript>().IsGotPausedByNet = false;
			}
		}
	}
	
	void ReleaseAllCaughtBigBats(){
		List<GameObject> animObjectList = new List<GameObject>();
		animObjectList.Clear ();
		foreach(GameObject animBatObject in GameObject.FindGameObjectsWithTag("AnimBigBat")){
			if(animBatObject != null)
				animObjectList.Add (animBatObject);
		}
		
		if(animObjectList.Count > 0){
			for(int i1 = 0; i1 < animObjectList.Count; i1++){
				if(animObjectList[i1].GetComponent<EvilBigBatOneScript>().IsGotPausedByNet)
					animObjectList[i1].GetComponent<EvilBigBatOneScript>().IsGotPausedByNet = false;
			}
		}
	}
	
	void CheckCollisionWithAnimBats(){
		List<GameObject> animObjectList = new List<GameObject>();
		animObjectList.Clear ();
		foreach(GameObject animBatObject in GameObject.FindGameObjectsWithTag("AnimBat")){
			if(animBatObject != null)
				animObjectList.Add (animBatObject);
		}
		
		if(animObjectList.Count > 0){
			for(int i1 = 0; i1 < animObjectList.Count; i1++){
				if(Vector3.Distance(animObjectList[i1].transform.position,startPosition) < 25.0f)
					animObjectList[i1].GetComponent<EvilBatOneScript>().IsGotPausedByNet = true;
			}
		}
		
	}
	
}
