/*
 * A thrown bomb moves toward targetPosition at 25 units per second and plays its throw sound on
 * its first Update. Within 1 unit of the target it arms once: it writes its position to
 * PlayerMovementMaster.BlackbombSuckingPoint, plays the explosion sound and spawns the bussFire
 * prefab. Once armed, every frame it checks for nearby tagged villains and civilians. FireOff then
 * counts armed frames and destroys the bomb after the eleventh.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlackBombControlScript : MonoBehaviour {
	public GameObject bussFire;
	public AudioClip throwSound,fireExplosionSound;
	
	private GameObject bussFireOne;
	public Vector3 targetPosition;
	
	private Vector3 fireOffset=new Vector3(0,0,0);
	
	private bool canFireStart;
	private int counterForBurn;
	
	private List<GameObject> lstMyLocalVillians=new List<GameObject>();
	private List<GameObject> lstMyLocalCvls=new List<GameObject>();
	
	private bool IsThrowSoundPlayed;
	
	private float sfxValue;
	
	private int DamageNumber;
	
	void Awake () {
		// The stored level is divided by 100.0f to get a clip volume, so 75 becomes 0.75; the
		// float divisor avoids integer division, which would give 0.
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
		
		canFireStart=false;
		IsThrowSoundPlayed=false;
			
	}
	
	void Update () {
		if(!IsThrowSoundPlayed){
			AudioSource.PlayClipAtPoint(throwSound,transform.position,sfxValue);
			IsThrowSoundPlayed=true;
		}
		
		// MoveTowards never overshoots the target. At 60 frames per second each step is about 0.42
		// units.
		transform.position=Vector3.MoveTowards(transform.position,targetPosition,25*Time.deltaTime);
		
		// The !canFireStart guard makes arming happen once, even though the bomb stays within
		// range on later frames.
		if(Vector3.Distance(targetPosition,transform.position)<1.0f && !canFireStart){
			canFireStart=true;
			PlayerMovementMaster.BlackbombSuckingPoint=transform.position;
			counterForBurn=0;
			
			AudioSource.PlayClipAtPoint(fireExplosionSound,transform.position,sfxValue);
			Instantiate(bussFire,transform.position+fireOffset,Quaternion.identity);
			
			
		}
		
		
		if(canFireStart){
			CheckCollisionWithAnimVillians();
		}
		
		FireOff();
	}
	
	/// <summary>
	/// This counts frames, not seconds. On the arming frame the counter goes from 0 to 1, so
	/// Destroy is called on the eleventh armed frame, when the counter reaches 11.
	/// </summary>
	void FireOff(){
		if(canFireStart){
			counterForBurn++;
			if(counterForBurn>10){
				Destroy(gameObject);
			}
		}
	}
	
	
	void FindOutActiveCvls() {
		lstMyLocalCvls.Clear();
		
		GameObject[] gos;
		gos=GameObject.FindGameObjectsWithTag("AnimCivilian");
		foreach (GameObject go in gos) {
			if(go!=null){
				lstMyLocalCvls.Add(go);
			}
		}
	}
	
	void FindOutTheActiveAnimVillians(){
		lstMyLocalVillians.Clear();
		
		GameObject[] gos;
		gos=GameObject.FindGameObjectsWithTag("AnimMaleZombie");
		foreach (GameObject go in gos) {
			if(go!=null)
				lstMyLocalVillians.Add(go);
		}
	}
	
	/// <summary>
	/// Any AnimMaleZombie within 10 units is switched to SuckStart, and the bomb is destroyed.
	/// Destroy takes effect at the end of the frame, so the loops still run and can affect several
	/// targets. Civilians within 5 units get Health set to 0.
	/// </summary>
	void CheckCollisionWithAnimVillians(){
		FindOutTheActiveAnimVillians();
		for (int i=0; i<lstMyLocalVillians.Count; i++) {
			if(Vector3.Distance(transform.position,lstMyLocalVillians[i].transform.position)<10){
				DamageNumber=100;
				if(lstMyLocalVillians[i].tag=="AnimMaleZombie")
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState=VilControllerScript.vilState.SuckStart;
				
				Destroy(gameObject);
			}
		}
		
		FindOutActiveCvls();
		for (int i=0; i<lstMyLocalCvls.Count; i++) {
			if(Vector3.Distance(transform.position,lstMyLocalCvls[i].transform.position)<5){
				if(lstMyLocalCvls[i].tag=="AnimCivilian"){
					lstMyLocalCvls[i].GetComponent<CivilianScript>().Health=0;
				}
			}
		}
	}
}
