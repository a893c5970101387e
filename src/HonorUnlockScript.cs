/*
 * Watches the current level and total zombies killed to unlock twelve awards, each stored in
 * PlayerPrefs as a "True" or "False" string. Awake reads the flags and marks already unlocked
 * awards as shown, so their pop-up never repeats. Every frame, Update tests each award; when one
 * unlocks for the first time, a pop-up object is spawned and all twelve flags are written back. A
 * single birthCounter is shared by all awards, so the delay before an unlock depends on how many
 * other awards qualify in the same frames.
 */
using UnityEngine;

public class HonorUnlockScript : MonoBehaviour {
	public GameObject HonorUnlockPopUpObject;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private int birthCounter;
	private bool[] IsAwardUnlocked = new bool[12];
	private bool[] IsAwardUnlockShown = new bool[12];
	
	void Awake(){
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		ReadTheStoredAwards();
	}
	
	void ReadTheStoredAwards(){
		// bool.Parse accepts strings such as "True" or "False", the form ToString writes in
		// StoreTheAwards, so each key must already hold one of these or this throws.
		IsAwardUnlocked[0] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
		IsAwardUnlocked[1] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
		IsAwardUnlocked[2] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward3UnlockedStr));
		IsAwardUnlocked[3] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward4UnlockedStr));
		IsAwardUnlocked[4] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward5UnlockedStr));
		IsAwardUnlocked[5] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward6UnlockedStr));
		IsAwardUnlocked[6] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward7UnlockedStr));
		IsAwardUnlocked[7] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward8UnlockedStr));
		IsAwardUnlocked[8] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward9UnlockedStr));
		IsAwardUnlocked[9] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward10UnlockedStr));
		IsAwardUnlocked[10] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward11UnlockedStr));
		IsAwardUnlocked[11] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward12UnlockedStr));
		
		//Checking the already shown
		for(int i1 = 0 ; i1 < 12 ; i1 ++){
			if(IsAwardUnlocked[i1])
				IsAwardUnlockShown[i1] = true;
			else
				IsAwardUnlockShown[i1] = false;
		}
	}
	
	void Update () {
		// Arguments are the award index, then which test applies (level only, zombies only, or
		// both), the level threshold, the zombie threshold, and the counter period. Exactly one
		// test is enabled in each call, and the threshold that test does not use is ignored.
		UnlockAward(0,true,false,false,2,0,1);
		UnlockAward(1,false,true,false,1,100,21);
		UnlockAward(2,true,false,false,11,0,1);
		UnlockAward(3,false,false,true,15,200,501);
		UnlockAward(4,false,true,false,1,300,21);
		UnlockAward(5,false,false,true,26,400,1);
		UnlockAward(6,true,false,false,31,0,1);
		UnlockAward(7,false,true,false,1,500,21);
		UnlockAward(8,false,false,true,41,700,501);
		UnlockAward(9,true,false,false,51,0,1);
		UnlockAward(10,false,true,false,1,1000,501);
		UnlockAward(11,true,false,false,60,0,1);
	}
	
	void StoreTheAwards(){
		PlayerPrefs.SetString(HashIDs.IsAward1UnlockedStr,IsAwardUnlocked[0].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward2UnlockedStr,IsAwardUnlocked[1].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward3UnlockedStr,IsAwardUnlocked[2].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward4UnlockedStr,IsAwardUnlocked[3].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward5UnlockedStr,IsAwardUnlocked[4].ToString());
		
		PlayerPrefs.SetString(HashIDs.IsAward6UnlockedStr,IsAwardUnlocked[5].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward7UnlockedStr,IsAwardUnlocked[6].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward8UnlockedStr,IsAwardUnlocked[7].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward9UnlockedStr,IsAwardUnlocked[8].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward10UnlockedStr,IsAwardUnlocked[9].ToString());
		
		PlayerPrefs.SetString(HashIDs.IsAward11UnlockedStr,IsAwardUnlocked[10].ToString());
		PlayerPrefs.SetString(HashIDs.IsAward12UnlockedStr,IsAwardUnlocked[11].ToString());
	}
	
	/// <summary>
	/// For each enabled test that passes, the shared birthCounter rises by one, and the award
	/// unlocks when the counter reaches a multiple of birthTop. With birthTop 1 that is the first
	/// passing call; with 21 it takes at most 21 passing calls counted across all awards.
	/// </summary>
	private void UnlockAward(int AwardNumber,bool IsLevelEnabled,bool IsZombiesEnabled,bool IsLevelZombiesEnabled,int LevelNumber,int ZombieCount,int birthTop){
		if(IsLevelEnabled && localGameControllerMaster.currentlevelNumber >= LevelNumber){
			birthCounter ++;
			if(birthCounter % birthTop == 0){
				// This is set even for an award already shown, but only a newly shown award resets
				// the counter and triggers a save.
				IsAwardUnlocked[AwardNumber] = true;
					if(!IsAwardUnlockShown[AwardNumber]){
						Instantiate(HonorUnlockPopUpObject,Vector3.zero,Quaternion.identity);
						IsAwardUnlockShown[AwardNumber] = true;
						birthCounter = 0;
						StoreTheAwards();
					}
			}
		}
		
		if(IsZombiesEnabled && localGameControllerMaster.TotalZombiesKilled >= ZombieCount){
			birthCounter ++;
			if(birthCounter % birthTop == 0){
				IsAwardUnlocked[AwardNumber] = true;
					if(!IsAwardUnlockShown[AwardNumber]){
						Instantiate(HonorUnlockPopUpObject,Vector3.zero,Quaternion.identity);
						IsAwardUnlockShown[AwardNumber] = true;
						birthCounter = 0;
						StoreTheAwards();
					}
			}
		}
		
		if(IsLevelZombiesEnabled && localGameControllerMaster.currentlevelNumber >= LevelNumber && localGameControllerMaster.TotalZombiesKilled >= ZombieCount){
			birthCounter ++;
			if(birthCounter % birthTop == 0){
				IsAwardUnlocked[AwardNumber] = true;
					if(!IsAwardUnlockShown[AwardNumber]){
						Instantiate(HonorUnlockPopUpObject,Vector3.zero,Quaternion.identity);
						IsAwardUnlockShown[AwardNumber] = true;
						birthCounter = 0;
						StoreTheAwards();
					}
			}
		}
	}
}
