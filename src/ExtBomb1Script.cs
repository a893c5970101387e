using UnityEngine;

/// <summary>
/// A ground bomb: once a bullet blasts it, it removes itself, so the master can spawn the next.
/// </summary>
public class ExtBomb1Script : MonoBehaviour {
	
	public AudioClip blastSound;
	public bool IsExtBombBlasted;
	
	void Update () {
		if(IsExtBombBlasted){
			AudioSource.PlayClipAtPoint(blastSound, transform.position);
			Destroy(gameObject);
		}
	}
}
