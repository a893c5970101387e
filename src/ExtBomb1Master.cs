using UnityEngine;
using System.Collections.Generic;

public class ExtBomb1Master : MonoBehaviour
{

    public GameObject extBomb1Sample;

    private GameObject oneExtBomb1;

    // No. of ExtBomb1's to be generated per level.
    private int NoOfExtBomb1s;


    private int NoOfExtBomb1Generated;
    private int counterForExtBombBirth;

    private int currentLevelNumber;
    private int birthGapNumber;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;

    private Vector3 bombPosition1;

    // Use this for initialization
    void Awake()
    {

        // For the first level.
        // Heavy duty.
        NoOfExtBomb1s = Random.Range(100, 200);
        NoOfExtBomb1Generated = 0;
        counterForExtBombBirth = 0;
        currentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);

        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        // Higher levels spawn bombs more often: gaps of 701, 501 and 301 frames for levels below
        // 4, below 10, and 10 or above.
        if (currentLevelNumber < 4) // 0<=x<4
        {
            birthGapNumber = 701;
        }
        else if (currentLevelNumber < 10)
        {
            birthGapNumber = 501;
        }
        else
        {
            birthGapNumber = 301;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!localGameControllerMaster.IsGamePaused)
        {
            counterForExtBombBirth++;

            // A new bomb needs the frame gap, the per-level cap, and the previous bomb destroyed,
            // so at most one exists at a time.
            if ((counterForExtBombBirth % birthGapNumber == 0) && (NoOfExtBomb1Generated < NoOfExtBomb1s) && (oneExtBomb1 == null))
            {



                // Position of the first ExtBomb1.
                bombPosition1 = GetAVecInCircularDistance(transform.position, 30f);

                // Must run after the random position is picked and before Instantiate, since it
                // shifts that position.
                ModifyPositionAccordingToCvls();

                oneExtBomb1 = (GameObject)Instantiate(extBomb1Sample, bombPosition1, Quaternion.identity);
                NoOfExtBomb1Generated++;

            } // if ((counterForExtBombBirth % birthGapNumber == 0) && (NoOfExtBomb1Generated < NoOfExtBomb1s) && (oneExtBomb1 == null))

        } // if (!localGameControllerMaster.IsGamePaused)

    } // Update()


    void ModifyPositionAccordingToCvls()
    {

        List<GameObject> lstCvls = new List<GameObject>();

        lstCvls.Clear();

        GameObject[] objTeam = GameObject.FindGameObjectsWithTag("AnimCivilian");
        foreach (GameObject obj in objTeam)
        {
            if (obj != null)
            {
                lstCvls.Add(obj);
            }

        } //  foreach(GameObject obj in objTeam)


        if (lstCvls.Count > 0)
        {
            for (int i = 0; i < lstCvls.Count; i++)
            {
                // Each civilian within 2 units pushes the bomb 5 or 6 units along +X; the shifted
                // spot is not rechecked against earlier civilians.
                if (Vector3.Distance(lstCvls[i].transform.position, bombPosition1) <= 2f)
                {
                    bombPosition1 = bombPosition1 + (new Vector3(Random.Range(5, 7), 0f, 0f));
                }
            }
        }


    } // void ModifyPositionAccordingToCvls()


    // To get a random Vector which is at some range from the character's current position.
    private Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
    {
        Vector2 v1 = new Vector2(centerPoint.x, centerPoint.z);

        Vector2 v2 = Random.insideUnitCircle * distance + v1;

        // Spawn height is fixed at 1, ignoring the center's Y.
        return new Vector3(v2.x, 1f, v2.y);
    }



}
