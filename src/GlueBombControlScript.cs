/*
 * Moves a glue bomb every frame along glueBombDirection and, once the bomb is blasted, spawns glue
 * and a splash effect a single time before removing itself. The blast is triggered either through
 * the public IsBlasted flag or automatically when the bomb's world Z reaches zero. After blasting,
 * the object lives on for ten more frames and is destroyed on the eleventh. The target helpers
 * return the position of a random object tagged as a bat or a big bat, falling back to a random
 * point inside a fixed box when none exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlueBombControlScript : MonoBehaviour
{
    public GameObject oneGlue;

    public GameObject splEffect;

    public AudioClip splEffectSound;
    public AudioClip gluSpreadingSound;

    public Vector3 glueBombDirection;

    private int birthCounter1;
    private int deathCounter1;

    public bool IsBlasted;

    private int NoOfGlues;

    private bool IsGlueCreatedWhileDying;

    private float sfxValue;


    private Vector3 startPosition;

    private Vector3 batRoamMin = new Vector3(-50.0f, 30.0f, -10.0f);
    private Vector3 batRoamMax = new Vector3(50f, 60f, 10f);

    private int randTargetFix;

    private float distanceItTravelled;

    // Use this for initialization
    void Awake()
    {

        birthCounter1 = 0;
        deathCounter1 = 0;

        IsGlueCreatedWhileDying = false;

        // GenerateGlue spawns this many glue objects at the bomb's position when it blasts.
        NoOfGlues = 1;

        startPosition = transform.position;

        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100f;
    }

    // Generates the glue.
    void GenerateGlue()
    {
        for (int i = 0; i < NoOfGlues; i++)
        {
            Instantiate(oneGlue, transform.position, Quaternion.identity);

            randTargetFix = Random.Range(0, 3);
        }
    }


    // To find out a target position that will be assigned to the Bat.
    Vector3 GetAGlueTargetPosition1()
    {


        int randInt;

        List<GameObject> lstOfBatGameObjs = new List<GameObject>();



        GameObject[] objTeam = GameObject.FindGameObjectsWithTag("AnimBat");
        foreach (GameObject obj in objTeam)
        {
            if (obj != null)
            {
                lstOfBatGameObjs.Add(obj);
            }

        } //  foreach(GameObject obj in objTeam)


        if (lstOfBatGameObjs.Count > 0)
        {
            // Integer Random.Range excludes its upper bound, so randInt is always a valid index
            // into the list.
            randInt = Random.Range(0, lstOfBatGameObjs.Count);

            return lstOfBatGameObjs[randInt].transform.position;


        }
        else
        {
            return GetARandomDestinationInRange();
        }
    }
    // To find out a target position that will be assigned to the Bat.
    Vector3 GetAGlueTargetPosition2()
    {

        int randInt;

        List<GameObject> lstOfBatGameObjs = new List<GameObject>();



        GameObject[] objTeam = GameObject.FindGameObjectsWithTag("AnimBigBat");
        foreach (GameObject obj in objTeam)
        {
            if (obj != null)
            {
                lstOfBatGameObjs.Add(obj);
            }

        } //  foreach(GameObject obj in objTeam)


        if (lstOfBatGameObjs.Count > 0)
        {
            randInt = Random.Range(0, lstOfBatGameObjs.Count);

            return lstOfBatGameObjs[randInt].transform.position;


        }
        else
        {
            return GetARandomDestinationInRange();
        }
    }


    Vector3 GetARandomDestinationInRange()
    {

        // Float Random.Range includes both ends, so a fallback point can lie anywhere in X -50 to
        // 50, Y 30 to 60 and Z -10 to 10.
        float xVal = Random.Range(batRoamMin.x, batRoamMax.x);
        float yVal = Random.Range(batRoamMin.y, batRoamMax.y);
        float zVal = Random.Range(batRoamMin.z, batRoamMax.z);

        return new Vector3(xVal, yVal, zVal);
    }


    // Update is called once per frame
    void Update()
    {
        // Translate moves the bomb in its own local space, so the direction is turned by the
        // bomb's rotation. The speed is twice the direction's length, in units per second.
        transform.Translate(glueBombDirection * 2f * Time.deltaTime);

        distanceItTravelled = Vector3.Distance(transform.position, startPosition);

        // The test uses world Z, so a bomb that starts at or beyond Z 0 blasts on its very first
        // frame.
        if(transform.position.z >= 0.0f)
        {
            IsBlasted = true;
        }



        if (IsBlasted)
        {
            deathCounter1++;


            // The blasted branch runs every frame until the object is destroyed, so this flag
            // makes sure the glue, the effect and the sound are created only once.
            if (!IsGlueCreatedWhileDying)
            {
                GenerateGlue();


                // To blow off an explosion effect when this happens.
                Instantiate(splEffect, transform.position, Quaternion.identity);


                // Glue spreading sound
                AudioSource.PlayClipAtPoint(splEffectSound, transform.position, sfxValue);

                IsGlueCreatedWhileDying = true;
            }

            if (deathCounter1 % 11 == 0)
            {
                Destroy(gameObject);
            }
        }






    } // void Update()

} // public class GlueBombControlScript : MonoBehaviour
