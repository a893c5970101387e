/*
 * Moves a projectile each frame along bulletDirection and tests its position, as a single point,
 * against boxes and distances around scene objects instead of physics contacts. Each Update looks
 * up targets by tag, then checks bombs, blood balloons, zombies, the current level's building
 * boxes held by GameControllerMaster, and finally bats. A hit sets a flag on the target's script
 * or calls its ReduceHealth, and most hits destroy the bullet. Head-shot counters are kept on the
 * BonusControlObject found in Awake, and the bullet also removes itself once it is more than 180
 * units from where it started.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletMovement : MonoBehaviour {

	/// <summary>
	/// Prefab that is instantiated at the bullet's position whenever the bullet lands inside a
	/// zombie's head box.
	/// </summary>
	public GameObject headShotty;
	public float speed=20;

	public GameObject b2capuleObject;
	private CapsuleCollider b2Capsule;
	private Bounds b2CenterBounds;
	private Bounds b3CenterBounds;
	public Vector3 bulletDirection;
	private Vector3 bulletOffset=new Vector3(0f,3f,0);

	/// <summary>
	/// These are full box sizes, so a Bounds of size 4 reaches 2 units either way from the bat's
	/// position on each axis.
	/// </summary>
	private Vector3 bigBatBoundSize = new Vector3 (4f, 4f, 4f);
	private Vector3 batBoundSize = new Vector3 (4f, 4f, 4f);
	public Vector3 targetPosition;
	private Vector3 startPosition;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private int counterForLoop;
	/// <summary>
	/// Each target list is cleared and refilled from its tag just before it is used, so no list
	/// carries objects over from an earlier frame.
	/// </summary>
	private List<GameObject> lstMyLocalVillians=new List<GameObject>();
	private List<GameObject> lstMyLocalExtBomb1s=new List<GameObject>();
	private List<GameObject> lstMyLocalBloodBaloons=new List<GameObject>();
	private List<GameObject> lstMySpikeBombs = new List<GameObject>();
	private List<GameObject> lstMyRivetBombs=new List<GameObject>();
	private List<GameObject> lstMyGlueBombs = new List<GameObject> ();

	/// <summary>
	/// Zombie hit boxes sit above the zombie's pivot. The head box spans y+4 to y+6 and ±0.75 in x
	/// and z. The body box spans y+1 to y+5 and ±1 in x and z.
	/// </summary>
	private Vector3 AnimVillianHeadPoint = new Vector3 (0f, 5f, 0f);
	private Vector3 AnimVillianHeadExts = new Vector3 (1.5f, 2f, 1.5f);
	private Vector3 AnimVillianMidPoint = new Vector3 (0f, 3f, 0f);
	private Vector3 AnimVillianCollExts = new Vector3 (2f, 4f, 2f);

	/// <summary>
	/// An ext bomb counts as hit when the bullet is within 2.5 units of a point 2 units above the
	/// bomb's pivot.
	/// </summary>
	private Vector3 extBombPosOffset=new Vector3(0f,2f,0f);

	public int GunType;
	private Vector3 spikeBombSize=new Vector3(3f,3f,3f);
	private Vector3 rivetBombSize = new Vector3 (3f, 3f, 3f);
	private Vector3 glueBombSize = new Vector3 (3f, 3f, 3f);

	private GUIStyle customStyle1;
	float nativeWidth  = 1920f;
	float nativeHeight = 1080f;
	float rx;
	float ry;
	/// <summary>
	/// Holds the result of the last building test. It is refreshed only after GameControllerMaster
	/// reports its first info loaded, and it decides whether bats are tested.
	/// </summary>
	private bool IsCollidedWithWindow;
	/// <summary>
	/// Records which building box was hit: the index into the level's pillar list, or 500 or 510
	/// for the fixed central boxes of levels 2 and 3.
	/// </summary>
	private int WinBoundNumber;
	private GameObject bonusGameObject;
	private BonusControlObject bonusGameObjectControl;

	private int localCurrentLevel;
	private bool IsStoppedByWall;

	private float distanceFromStart;
	private int DamageNumber;
	private int tempCounter1;

	/// <summary>
	/// Needs objects tagged GameController and BonusBoss to exist, because their components are
	/// read without null checks. The start position taken here is the origin for the speed band and
	/// the lifetime check in Update.
	/// </summary>
	void Awake()
	{
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();

		localCurrentLevel = PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);

		bonusGameObject = GameObject.FindGameObjectWithTag("BonusBoss");
		bonusGameObjectControl=bonusGameObject.GetComponent<BonusControlObject>();

		startPosition = transform.position;

		customStyle1=new GUIStyle();
		customStyle1.fontSize=40;
		customStyle1.fontStyle=FontStyle.Bold;
		customStyle1.normal.textColor=Color.white;

		if(b2capuleObject!=null)
		{
			// The optional capsule is forced to centre 0, radius 28 and height 60, whatever it was
			// set to in the editor.
			b2Capsule = b2capuleObject.GetComponent<CapsuleCollider> ();
			b2Capsule.center = new Vector3 (0f, 0f, 0f);
			b2Capsule.radius = 28f;
			b2Capsule.height = 60f;
		}

		// These are fixed world-space boxes. The level 2 box spans x -12.5..12.5, y 0..60 and z
		// 17.5..42.5. The level 3 box spans x -37.5..37.5, y 0..60 and z 15..35.
		b2CenterBounds=new Bounds(new Vector3(0f,30f,30f),new Vector3(25f,60f,25f));
		b3CenterBounds=new Bounds(new Vector3(0f,30f,25f),new Vector3(75f,60f,20f));

		IsStoppedByWall=false;
	}

	/// <summary>
	/// Every GunType case, including default, sets speed to 50.
	/// </summary>
	void SetTheSpeed()
	{
		switch(GunType)
		{
		case 0:
			speed=50.0f; //single 
			break;
		case 1:
			speed=50.0f; //double
			break;
		case 2:
			speed=50.0f; // triple
			break;
		case 3:
			speed=50.0f; //big
			break;
		case 4:
			speed=50.0f; // small
			break;
		default:
			speed=50.0f; //default
			break;
		}
	}

	void Update()
	{
		// The straight-line distance from the Awake position drives both the speed band and the
		// 180-unit lifetime below.
		distanceFromStart=Vector3.Distance(startPosition,transform.position);

		if(distanceFromStart< 50 ) // faster near the start, slower further out
		{
			// Translate moves in the bullet's local space. With a unit bulletDirection this is 10
			// units per second, falling to 1 unit per second beyond 50 units.
			transform.Translate(bulletDirection * 10f * Time.deltaTime);
		} else {
			transform.Translate(bulletDirection * 1f * Time.deltaTime);
		}

		CheckCollisionWithSpikeBombs (); // the numbers of bullets are very low, and collisions are few
		// Destroy only takes effect at the end of the frame, so every later check in this Update
		// still runs after an earlier one has hit.
		CheckCollisionWithRivetBombs ();
		CheckCollisionWithGlueBombs ();
		CheckCollisionWithExtBomb1s ();
		CheckCollisionWithBloodBaloons ();
		CheckCollisionWithAnimVillians ();

		// Building tests wait for GameControllerMaster's first info because they read its bounds
		// lists. Level 1 checks only its pillars, level 2 checks its pillars plus b2CenterBounds,
		// and any other level number, including 0, checks the building 3 pillars plus
		// b3CenterBounds.
		if(localGameControllerMaster.IsFirstInfoGotLoaded)
		{
			if(localCurrentLevel == 1)
			{
				IsCollidedWithWindow=CheckCollisionWithBuilding1Bounds();
			} else if (localCurrentLevel==2){
				IsCollidedWithWindow=CheckCollisionWithBuilding2Bounds();
			}
			else {
				IsCollidedWithWindow=CheckCollisionWithBuilding3Bounds();
			}

			if(IsCollidedWithWindow)
			{
				IsStoppedByWall=true;
				Destroy(gameObject);
			}
		}

		// Bats are tested only when the last building test was negative, which includes every
		// frame before any building test has run.
		if(IsCollidedWithWindow==false)
		{
			CheckCollisionWithAnimBats ();
			CheckCollisionWithAnimBigBats ();
		}

		if(distanceFromStart > 180) // destroy on reaching a certain distance
		{
			Destroy(gameObject);
		}
	}

	Bounds ReturnBigBatBound(Vector3 positionBat)
	{
		return new Bounds(positionBat,bigBatBoundSize);
	}

	/// <summary>
	/// Finds bats by tag on each call and hits every one whose 4-unit box contains the bullet. The
	/// bullet is not destroyed here, so a bat takes 100 damage on each frame the bullet stays
	/// inside its box.
	/// </summary>
	void CheckCollisionWithAnimBigBats()
	{
		List<GameObject> lstMyLocalAnimBigBats=new List<GameObject>();
		lstMyLocalAnimBigBats.Clear();

		foreach (GameObject tempBats in GameObject.FindGameObjectsWithTag("AnimBigBat"))
		{
			if (tempBats != null)
			{
				lstMyLocalAnimBigBats.Add (tempBats);
			}
		}

		if(lstMyLocalAnimBigBats.Count>0)
		{
			for(int i=0;i<lstMyLocalAnimBigBats.Count;i++)
			{
				if(ReturnBigBatBound(lstMyLocalAnimBigBats[i].transform.position).Contains(transform.position))
				{
					lstMyLocalAnimBigBats[i].GetComponent<EvilBigBatOneScript>().ReduceHealth(100);
				}
			}
		}
	}

	Bounds ReturnBatBound(Vector3 positionBat)
	{
		return new Bounds(positionBat,batBoundSize);
	}
		
	/// <summary>
	/// Same test as for big bats, using the AnimBat tag and EvilBatOneScript.
	/// </summary>
	void CheckCollisionWithAnimBats()
	{
		List<GameObject> lstMyLocalAnimBats=new List<GameObject>();
		lstMyLocalAnimBats.Clear();

		foreach (GameObject tempBats in GameObject.FindGameObjectsWithTag("AnimBat"))
		{
			if (tempBats != null)
			{
				lstMyLocalAnimBats.Add (tempBats);
			}
		}

		if(lstMyLocalAnimBats.Count>0)
		{
			for(int i=0;i<lstMyLocalAnimBats.Count;i++)
			{
				if(ReturnBatBound(lstMyLocalAnimBats[i].transform.position).Contains(transform.position))
				{
					lstMyLocalAnimBats[i].GetComponent<EvilBatOneScript>().ReduceHealth(100);
				}
			}
		}
	}

	/// <summary>
	/// The head box is tested before the body box, so in the overlap (y+4 to y+5, within ±0.75) a
	/// hit counts as a head shot for 100 damage, and body hits use CalculateDamage. A zombie
	/// already in the Die state neither takes damage nor consumes the bullet, though the head-shot
	/// prefab is still spawned.
	/// </summary>
	void CheckCollisionWithAnimVillians()
	{
		FindOutTheActiveAnimVillians();

		for(int i=0;i<lstMyLocalVillians.Count;i++)
		{
			Bounds animVillianHeadBound=new Bounds(lstMyLocalVillians[i].transform.position+AnimVillianHeadPoint
				,AnimVillianHeadExts);
			Bounds animVillianBound=new Bounds(lstMyLocalVillians[i].transform.position+AnimVillianMidPoint
				,AnimVillianCollExts);
			
			if(animVillianHeadBound.Contains(transform.position))
			{
				DamageNumber=100;
				Instantiate(headShotty, transform.position, Quaternion.identity);

				if(lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState!=VilControllerScript.vilState.Die)
				{
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().ReduceHealth(DamageNumber,true);
					// A head shot also sets the bonus object's flag and raises its head-shot count
					// by one.
					bonusGameObjectControl.IsHeadShotHappened=true;
					bonusGameObjectControl.NoOfHeadShots++;
					Destroy(gameObject);
				}
			} else if (animVillianBound.Contains(transform.position)){
				DamageNumber=CalculateDamage();
				if(lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState!=VilControllerScript.vilState.Die)
				{
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().ReduceHealth(DamageNumber,false);
					Destroy(gameObject);
				}
			}
		}
	}
		
	/// <summary>
	/// True when the bullet is in any level 2 pillar box or the central box. The pillars are
	/// checked first, so when both contain the point, WinBoundNumber keeps the pillar index.
	/// </summary>
	bool CheckCollisionWithBuilding2Bounds()
	{
		if(CollisionWithBuilding2Pillars() || CollisionWithBuildin2Collider())
		{
			return true;
		} 
		return false;
	}

	bool CheckCollisionWithBuilding3Bounds()
	{
		if(CollisionWithBuilding3Pillars() || CollisionWithBuildin3Collider())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns on the first box that contains the bullet, so with overlapping boxes WinBoundNumber
	/// is the lowest matching index.
	/// </summary>
	bool CollisionWithBuilding2Pillars()
	{
		for(int i=0;i<localGameControllerMaster.lstBuilding2Bounds.Count;i++)
		{
			if( localGameControllerMaster.lstBuilding2Bounds [i].Contains(transform.position))
			{
				WinBoundNumber=i;
				return true;
			}
		}
		return false;
	}

	bool CollisionWithBuildin2Collider()
	{
		if (b2CenterBounds.Contains (transform.position)) {
			WinBoundNumber = 500;
			return true;
		}
		return false;
	}
		
	bool CollisionWithBuilding3Pillars()
	{
		for(int i=0;i<localGameControllerMaster.lstBuilding3Bounds.Count;i++)
		{
			if( localGameControllerMaster.lstBuilding3Bounds [i].Contains(transform.position))
			{
				WinBoundNumber=i;
				return true;
			}
		}
		return false;
	}

	bool CollisionWithBuildin3Collider()
	{
		if (b3CenterBounds.Contains (transform.position)) {
			WinBoundNumber = 510;
			return true;
		}
		return false;
	}

	bool CheckCollisionWithBuilding1Bounds()
	{
		for(int i=0;i<localGameControllerMaster.lstBuilding1Bounds.Count;i++)
		{
			if( localGameControllerMaster.lstBuilding1Bounds [i].Contains(transform.position))
			{
				WinBoundNumber=i;
				return true;
			}
		}
		return false;
	}

	void CheckCollisionWithExtBomb1s()
	{
		FindOutActiveExtBomb1s();

		for(int i=0;i<lstMyLocalExtBomb1s.Count;i++)
		{
			// Example: a bomb at (10,0,0) is hit by a bullet at (10,2,1), which is 1 unit from the
			// test point (10,2,0).
			if(Vector3.Distance(transform.position,lstMyLocalExtBomb1s[i].transform.position+extBombPosOffset)<2.5f)
			{
				lstMyLocalExtBomb1s[i].GetComponent<ExtBomb1Script>().IsExtBombBlasted=true;
				Destroy(gameObject);
			}
		}
	}

	void CheckCollisionWithBloodBaloons()
	{
		FindOutActiveBloodBaloonss();

		for(int i=0;i<lstMyLocalBloodBaloons.Count;i++)
		{
			if(Vector3.Distance(transform.position,lstMyLocalBloodBaloons[i].transform.position)<2.5f)
			{
				lstMyLocalBloodBaloons[i].GetComponent<BloodBaloonScript>().IsBloodBaloonBlasted=true;
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Builds a cube of side 3 around a bomb's position, reaching 1.5 units each way on every axis.
	/// </summary>
	Bounds ReturnTheSpikeBombBounds(Vector3 localSBombPos)
	{
		return new Bounds(localSBombPos,spikeBombSize); // to avoid break checks
	}

	void CheckCollisionWithSpikeBombs()
	{
		FindOutActiveSpikeBombs ();

		for(int i=0;i<lstMySpikeBombs.Count;i++)
		{
			if(ReturnTheSpikeBombBounds(lstMySpikeBombs[i].transform.position).Contains(transform.position))
			{
				lstMySpikeBombs[i].GetComponent<SpikeBombControlScript>().IsBlasted=true;
				Destroy(gameObject);
			}
		}
	}

	Bounds ReturnTheRivetBombBounds(Vector3 localRivBombPos)
	{
		return new Bounds(localRivBombPos,spikeBombSize); // to avoid break checks
	}

	/// <summary>
	/// Rivet and glue bombs are tested with the same 3-unit box as spike bombs.
	/// </summary>
	void CheckCollisionWithRivetBombs()
	{
		FindOutActiveRivetBombs ();

		for (int i = 0; i < lstMyRivetBombs.Count; i++) {
			if (ReturnTheSpikeBombBounds (lstMyRivetBombs [i].transform.position).Contains (transform.position)) {
				lstMyRivetBombs[i].GetComponent<RivetBombScript>().IsBlasted = true; 
				Destroy (gameObject);
			}
		}
	}

	Bounds ReturnTheGlueBombBounds(Vector3 localGlueBombPos)
	{
		return new Bounds (localGlueBombPos,spikeBombSize);
	}

	void CheckCollisionWithGlueBombs()
	{
		FindOutActiveGlueBombs ();

		for (int i = 0; i < lstMyGlueBombs.Count; i++) {
			if (ReturnTheSpikeBombBounds (lstMyGlueBombs [i].transform.position).Contains (transform.position)) {
				lstMyGlueBombs [i].GetComponent<GlueBombControlScript> ().IsBlasted = true; 
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// Every GunType, including values with no case, yields 50 damage.
	/// </summary>
	int CalculateDamage()
	{
		int retVal = 0;
		switch(GunType)
		{
		case 0:
			retVal=50;
			break;
		case 1:
			retVal=50;
			break;
		case 2:
			retVal=50;
			break;
		default:
			retVal=50;
			break;
		}
		return retVal;
	}

	/// <summary>
	/// Rebuilds the zombie list from objects currently tagged AnimMaleZombie;
	/// FindGameObjectsWithTag returns only active objects.
	/// </summary>
	void FindOutTheActiveAnimVillians()
	{
		lstMyLocalVillians.Clear();

		foreach (GameObject tempVillian in GameObject.FindGameObjectsWithTag("AnimMaleZombie"))
		{
			if (tempVillian != null)
			{
				lstMyLocalVillians.Add (tempVillian);
			}
		}
	}

	void FindOutActiveExtBomb1s()
	{
		lstMyLocalExtBomb1s.Clear();

		foreach (GameObject tempExtBombs in GameObject.FindGameObjectsWithTag("ExtBomb1"))
		{
			if (tempExtBombs != null)
			{
				lstMyLocalExtBomb1s.Add (tempExtBombs);
			}
		}
	}

	void FindOutActiveBloodBaloonss()
	{
		lstMyLocalBloodBaloons.Clear();

		foreach (GameObject tempBloodBaloons in GameObject.FindGameObjectsWithTag("BloodBaloon"))
		{
			if (tempBloodBaloons != null)
			{
				lstMyLocalBloodBaloons.Add (tempBloodBaloons);
			}
		}
	}

	void FindOutActiveRivetBombs()
	{
		lstMyRivetBombs.Clear();

		foreach (GameObject tempBombs in GameObject.FindGameObjectsWithTag("RivetBomb"))
		{
			if (tempBombs != null)
			{
				lstMyRivetBombs.Add (tempBombs);
			}
		}
	}

	void FindOutActiveGlueBombs()
	{
		lstMyGlueBombs.Clear();

		foreach (GameObject tempBombs in GameObject.FindGameObjectsWithTag("GlueBomb"))
		{
			if (tempBombs != null)
			{
				lstMyGlueBombs.Add (tempBombs);
			}
		}
	}

	void FindOutActiveSpikeBombs()
	{
		lstMySpikeBombs.Clear();

		foreach (GameObject tempBombs in GameObject.FindGameObjectsWithTag("SpikeBomb"))
		{
			if (tempBombs != null)
			{
				lstMySpikeBombs.Add (tempBombs);
			}
		}
	}

	/// <summary>
	/// Scales all GUI drawing from the 1920x1080 layout to the actual screen. At 1280x720 both
	/// factors are about 0.667.
	/// </summary>
	void OnGUI()
	{
		// Scale the GUI to the current resolution
		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1f));
	}
}
