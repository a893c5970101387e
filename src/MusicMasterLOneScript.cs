/*
 * Keeps one music object alive at a time. Awake picks one of three prefabs at random, and that
 * same prefab is re-created whenever the current instance is destroyed, so the chosen track
 * repeats. Update instantiates while IsMusicObjectAlive is false and clears the flag once the
 * instance reads as null.
 */
using UnityEngine;

public class MusicMasterLOneScript : MonoBehaviour {

    public GameObject musicObject1;
    public GameObject musicObject2;
    public GameObject musicObject3;
    private GameObject oneMusicObject;
    private bool IsMusicObjectAlive;
    private int randomSel;
	
	void Awake () 
    {
        IsMusicObjectAlive = false;  	
        // Integer Range excludes 3, so randomSel is 0, 1 or 2; it is never re-rolled, so every
        // replay uses the same prefab.
        randomSel = Random.Range(0,3);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(!IsMusicObjectAlive)
        {
            if(randomSel == 0)
            {
                oneMusicObject = Instantiate(musicObject1, Vector3.zero, Quaternion.identity) as GameObject;
            }
            else if(randomSel == 1)
            {
                oneMusicObject = Instantiate(musicObject2, Vector3.zero, Quaternion.identity) as GameObject;
            }
            else
            {
                oneMusicObject = Instantiate(musicObject3, Vector3.zero, Quaternion.identity) as GameObject;
            }
            IsMusicObjectAlive = true;
        }

        // A destroyed object compares equal to null, so an instance found gone here is replaced on
        // the next frame.
        if (oneMusicObject == null)
        {
            IsMusicObjectAlive = false;
        }
	}
}
