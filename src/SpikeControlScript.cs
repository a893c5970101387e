/*
 * Flies a spike straight toward its public targetPosition at 30 units per second, damaging each
 * bat it overlaps on the way, and removes it once it is within 1 unit of the target. A target 60
 * units away is reached in about 2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpikeControlScript : MonoBehaviour {

	public Vector3 targetPosition;
	private Vector3 startPosition;
	private float distanceFromStart;

	private Vector3 batBoundSize = new Vector3(4,4,4);

	void Awake () {
		startPosition = transform.position;
	}

	void Update () {
		// MoveTowards does not overshoot, so the spike settles on an unchanged target and the
		// distance check below passes when it arrives.
		transform.position = Vector3.MoveTowards(transform.position,targetPosition, 30.0f *  Time.deltaTime);
		CheckCollisionWithAnimBats();
		CheckCollisionWithAnimBigBats();
		if(Vector3.Distance(transform.position,targetPosition) < 1.0f)	{
			Destroy(gameObject);
		}

	}

	/// <summary>
	/// A 4×4×4 box centred on the bat, so the spike hits when it is within 2 units of the bat on
	/// every axis.
	/// </summary>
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
				// Damage applies on every frame the spike stays inside the box. Crossing 4 units
				// at 30 per second takes about 0.13 s, roughly 8 frames at 60 fps, so one pass can
				// hit the same bat several times.
				if(ReturnBatBound(AnimBigBatsList[i].transform.position).Contains(transform.position))
					AnimBigBatsList[i].GetComponent<EvilBigBatOneScript>().ReduceHealth(100);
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
				if(ReturnBatBound(AnimBatsList[i].transform.position).Contains(transform.position))
					AnimBatsList[i].GetComponent<EvilBatOneScript>().ReduceHealth(100);
			}
		}
	}
}
