/*
 * Spawns blood balloon objects around this object's position. The frame interval between spawns
 * shortens as the saved level rises, and a cap chosen at random in Awake limits the total. Update
 * counts only unpaused frames and spawns only when the last balloon is gone, so this spawner has
 * at most one alive at a time. Each position is a random point within 25 units at height 3, pushed
 * along x past nearby AnimCivilian objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class BloodBaloonMaster : MonoBehaviour
{

    public GameObject bloodBaloon1Sample;
    private GameObject oneBloodBaloon1;
    private Vector3 baloonPosition1;
    private int NoOfBloodBaloons;
    private int NoOfBloodBaloonsGenerated;
    private int counterForBloodBaloonBirth;
    private int birthGapNumber = 701;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private int currentLevelNumber;

    void Awake()
    {
        // Integer Random.Range excludes its upper bound, so the cap is 40 to 59.
        NoOfBloodBaloons = Random.Range(40, 60);
        NoOfBloodBaloonsGenerated = 0;
        counterForBloodBaloonBirth = 0;
        // With no saved level GetInt returns 0, which falls in the slowest band below.
        currentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);

        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        // Frames between spawns: levels below 4 wait 701, levels 4 to 9 wait 501, and 10 and up
        // wait 301; at 60 frames a second that is about 11.7, 8.4 and 5 seconds.
        if(currentLevelNumber < 4)
        {
            birthGapNumber = 701;
        }
        else if(currentLevelNumber < 10)
        {
            birthGapNumber = 501;
        }
        else
        {
            birthGapNumber = 301;
        }
    }

    void Update()
    {

        if(!localGameControllerMaster.IsGamePaused)
        {
            counterForBloodBaloonBirth++;
            // A spawn that falls due while the last balloon still exists is skipped, not queued;
            // the next chance comes a full gap later.
            if (counterForBloodBaloonBirth % birthGapNumber == 0 && NoOfBloodBaloonsGenerated < NoOfBloodBaloons && oneBloodBaloon1 == null)
            {
                baloonPosition1 = GetAVecInCircularDistance(transform.position, 25);
                ModifyPositionAccordingToCvls();
                
                // Each spawn counts toward the cap, so spawning stops at NoOfBloodBaloons.
                oneBloodBaloon1 = Instantiate(bloodBaloon1Sample, baloonPosition1, Quaternion.identity) as GameObject;
                NoOfBloodBaloonsGenerated++;

            }
        }

    }

    /// <summary>
    /// Moves baloonPosition1 5 or 6 units along x, the integer range excluding 7, for each civilian
    /// within 2 units, in list order; each later civilian is tested against the already moved
    /// point.
    /// </summary>
    void ModifyPositionAccordingToCvls()
    {
        List<GameObject> animCivilianList = new List<GameObject>();
        animCivilianList.Clear();
        GameObject[] tempAnimCvling = GameObject.FindGameObjectsWithTag("AnimCivilian");
        foreach (GameObject soc in tempAnimCvling)
        {
            if(soc != null)
            {
                animCivilianList.Add(soc);
            }
        }
        if(animCivilianList.Count >0)
        {
            for(int i=0;i<animCivilianList.Count;i++)
            {
                if(Vector3.Distance(animCivilianList[i].transform.position,baloonPosition1) <= 2.0f)
                {
                    baloonPosition1  = baloonPosition1 + new Vector3(Random.Range(5,7), 0, 0);
                }
            }
        }

    }

    /// <summary>
    /// Picks a uniform point in a disc of the given radius around centerPoint's x and z; for centre
    /// (10, 0, 4) and radius 25, x stays in -15..35 and z in -21..29, and y is fixed at 3.
    /// </summary>
    Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
    {
        Vector2 v2 = new Vector2(centerPoint.x, centerPoint.z);
        Vector2 pointVect2 = (Random.insideUnitCircle * distance + v2);
        
        return new Vector3(pointVect2.x, 3f, pointVect2.y);
    }
}
