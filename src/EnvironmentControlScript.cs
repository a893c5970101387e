/*
 * Builds the level scenery when the object wakes. Awake reads the current level number from player
 * preferences, spawns the environment prefab at the origin turned 180 degrees about Y, then raises
 * the public IsInitialSettingsDone flag to mark that setup has finished. Helper methods pick
 * security post placement: each post has a base position jittered by whole units on X and Z, plus
 * one of four quarter-turn rotations. GenerateSecPosts places one, two or three posts depending on
 * randomNumberOfPosts.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnvironmentControlScript : MonoBehaviour
{
    public GameObject environ1;
    public GameObject secPost1;
    public GameObject secPost2;
    public GameObject secPost3;

    private int randomNumberOfPosts;

    public List<Vector3> lstSecurityPostPosition = new List<Vector3>();

    private Vector3 secPost1Position = new Vector3(0f, 0f, 4f);
    private Vector3 secPost2Position = new Vector3(60f, 0f, 10f);
    private Vector3 secPost3Position = new Vector3(-80f, 0f, 20f);

    /// <summary>
    /// These are four rotations about Y in 90-degree steps, chosen by index in GiveOneQuaternion.
    /// </summary>
    private Vector3 secPostRotation1 = new Vector3(0f, 0f, 0f);
    private Vector3 secPostRotation2 = new Vector3(0f, 90f, 0f);
    private Vector3 secPostRotation3 = new Vector3(0f, 180f, 0f);
    private Vector3 secPostRotation4 = new Vector3(0f, 270f, 0f);

    private int randomSecPostRotation;



    private int currentLevelNumber;

    public bool IsInitialSettingsDone;

    private Quaternion oneQuart1;

    // Use this for initialization
    void Awake()
    {
        IsInitialSettingsDone = false;

        randomNumberOfPosts = Random.Range(0, 3);
        randomNumberOfPosts = 2;

        currentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);


        GenerateEnvironment();



        IsInitialSettingsDone = true;

    }


    void GenerateSecurityPositionsFirst()
    {

    }


    void GenerateEnvironment()
    {

        Instantiate(environ1, Vector3.zero, Quaternion.Euler(new Vector3(0f,180f,0f)));

    }


    // To generate a rotation for each of the Secs respectively.
    Quaternion GiveOneQuaternion(int IndexNo)
    {
        Quaternion returnQuart = new Quaternion();

        // Indexes 0 to 2 select the first three rotations; 3, and any other value, falls through
        // to the 270-degree rotation.
        if (IndexNo == 0)
        {
            returnQuart = Quaternion.Euler(secPostRotation1);
        }
        else if (IndexNo == 1)
        {
            returnQuart = Quaternion.Euler(secPostRotation2);
        }
        else if (IndexNo == 2)
        {
            returnQuart = Quaternion.Euler(secPostRotation3);
        }
        else
        {
            returnQuart = Quaternion.Euler(secPostRotation4);
        }

        return returnQuart;
    }




    // To give one position for the Secturity posts.
    Vector3 GiveOneSecPostPosition(int IndexOfSP)
    {
        float oneX, oneY, oneZ;

        if (IndexOfSP == 0)
        {
            oneX = secPost1Position.x;
            oneY = secPost1Position.y;
            oneZ = secPost1Position.z;
        }
        else if (IndexOfSP == 1)
        {
            oneX = secPost2Position.x;
            oneY = secPost2Position.y;
            oneZ = secPost2Position.z;
        }
        else
        {
            oneX = secPost3Position.x;
            oneY = secPost3Position.y;
            oneZ = secPost3Position.z;
        }

        // Integer Random.Range excludes its maximum, so each offset is a whole number from -10 to
        // 9. For example, post 2 lands with X between 50 and 69 and Z between 0 and 19, and its Y
        // stays unchanged.
        oneX += Random.Range(-10, 10);
        oneZ += Random.Range(-10, 10);

        return new Vector3(oneX, oneY, oneZ);
    }


    // To generate a security Post for each of the level.
    void GenerateSecPosts()
    {
        // A value of 0 places only post 1, a value of 1 places posts 1 and 2, and any other value
        // places all three. Each post draws its own rotation index from 0 to 3.
        if (randomNumberOfPosts == 0)
        {
            randomSecPostRotation = Random.Range(0, 4);

            Instantiate(secPost1, GiveOneSecPostPosition(0), GiveOneQuaternion(randomSecPostRotation));
        }
        else if (randomNumberOfPosts == 1)
        {
            randomSecPostRotation = Random.Range(0, 4);
            Instantiate(secPost1, GiveOneSecPostPosition(0), GiveOneQuaternion(randomSecPostRotation));
            
            
            randomSecPostRotation = Random.Range(0, 4);
            Instantiate(secPost2, GiveOneSecPostPosition(1), GiveOneQuaternion(randomSecPostRotation));



        }
        else
        {
            randomSecPostRotation = Random.Range(0, 4);
            Instantiate(secPost1, GiveOneSecPostPosition(0), GiveOneQuaternion(randomSecPostRotation));
            

            randomSecPostRotation = Random.Range(0, 4);
            Instantiate(secPost2, GiveOneSecPostPosition(1), GiveOneQuaternion(randomSecPostRotation));
            

            randomSecPostRotation = Random.Range(0, 4);
            Instantiate(secPost3, GiveOneSecPostPosition(2), GiveOneQuaternion(randomSecPostRotation));
            



        }
    }

	
	// Update is called once per frame
	void Update () {
	
	}
}
