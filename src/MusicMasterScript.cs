/*
 * Keeps one instance of the music prefab alive: it is created on the first Update and again on the
 * frame after it is found destroyed, so the music repeats.
 */
using UnityEngine;

public class MusicMasterScript : MonoBehaviour {

    public GameObject musicObject;
    private GameObject oneMusicObject;
    private bool IsMusicObjectAlive;
	
	void Awake () 
    {
        IsMusicObjectAlive = false;
	}
	
	void Update () 
    {
        if(!IsMusicObjectAlive)
        {
            oneMusicObject = Instantiate(musicObject, Vector3.zero, Quaternion.identity) as GameObject;
            IsMusicObjectAlive = true;
        }

        if (oneMusicObject == null)
        {
            IsMusicObjectAlive = false;
        }
	}
}
