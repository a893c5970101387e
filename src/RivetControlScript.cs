/*
 * Animates a net that grows by 0.2 per axis each frame until its x scale passes 16, then plays a
 * sound once and shrinks by 0.4 per frame. When the scale drops below 1, the net is destroyed and
 * leaves a splash effect. While it shrinks, it traps bats near its spawn point by setting their
 * trapped flag and pointing their target at that point.
 */
using UnityEngine;
using System.Collections.Generic;

public class RivetControlScript : MonoBehaviour {

	public GameObject splEffectOne;
	public AudioClip SplSound1, SplSound2;
	public Vector3 targetPosition;
	private Vector3 startPosition;
	private float distanceFromPivot;
	private bool IsItExpanded, IsExpandSoundPlayed;

	private Vector3 batBoundSize = new Vector3(4,4,4);

	void Awake () {
		// The spawn point is captured once here; trap distances are measured from it, not from the
		// net's current position.
		startPosition = transform.position;
		distanceFromPivot = 40.0f;
		IsItExpanded = false;
	}

	void Update () {
		if(IsItExpanded == false)
			transform.localScale += new Vector3(0.2f,0.2f,0.2f);
		else
			transform.localScale -= new Vector3(0.4f,0.4f,0.4f);
		// IsItExpanded is never cleared, so once the scale passes 16 the net only shrinks. From
		// just over 16 it takes roughly 38 frames of -0.4 to fall below 1.
		if(transform.localScale.x > 16.0f){
			IsItExpanded = true;
			if(!IsExpandSoundPlayed){
				AudioSource.PlayClipAtPoint(SplSound1,transform.position);
				IsExpandSoundPlayed = true;
			}
		}
		if(IsItExpanded){
			CheckCollisionWithAnimBats();
			CheckCollisionWithAnimBigBats();
			// Destroy takes effect after the current frame, so the effect spawned below still
			// reads this transform's position.
			if(transform.localScale.x < 1)	{
				Destroy(gameObject);
				Instantiate(splEffectOne,transform.position,Quaternion.identity);
			}
		}
	}

	Bounds ReturnBatBound(Vector3 positionBat){
		return new Bounds(positionBat, batBoundSize);
	}

	void CheckCollisionWithAnimBigBats(){
		List<GameObject> AnimBigBatsList = new List <GameObject>();
		AnimBigBatsList.Clear();
		foreach(GameObject oneAnimBigBat in GameObject.FindGameObjectsWithTag("AnimBigBat")){
			if(oneAnimBigBat != null)
				AnimBigBatsList.Add(oneAnimBigBat);
		}
		if(AnimBigBatsList.Count > 0){
			for(int i = 0; i < AnimBigBatsList.Count; i++) {
				// Big bats are trapped only within 10 units of the spawn point, while
				// CheckCollisionWithAnimBats traps ordinary bats within 50.
				if(Vector3.Distance(AnimBigBatsList[i].transform.position,startPosition) < 10.0f) {
					// Every object tagged AnimBigBat must carry EvilBigBatOneScript, or this
					// access throws.
					AnimBigBatsList[i].GetComponent<EvilBigBatOneScript>().IsGotTrappedInNet = true;
					AnimBigBatsList[i].GetComponent<EvilBigBatOneScript>().targetPosition = startPosition;
				}
			}
		}
	}

	void CheckCollisionWithAnimBats(){
		List<GameObject> AnimBatsList = new List <GameObject>();
		AnimBatsList.Clear();
		foreach(GameObject oneAnimBat in GameObject.FindGameObjectsWithTag("AnimBat")){
			if(oneAnimBat != null)
				AnimBatsList.Add(oneAnimBat);
		}
		if(AnimBatsList.Count > 0){
			for(int i = 0; i < AnimBatsList.Count; i++) {
				if(Vector3.Distance(AnimBatsList[i].transform.position,startPosition) < 50.0f) {
					AnimBatsList[i].GetComponent<EvilBatOneScript>().IsGotTrappedInNet = true;
					AnimBatsList[i].GetComponent<EvilBatOneScript>().targetPosition = startPosition;
				}
			}
		}
	}
}
