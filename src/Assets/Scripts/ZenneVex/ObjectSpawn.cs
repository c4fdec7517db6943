/*
 * Builds an endless track ahead of a runner and fills it with enemies and health boxes. At start
 * it reads the saved gang choice, which sets the road and side materials, which tree set is shown
 * and which of four enemy objects is active. Each frame it counts down timers that clone road
 * segments, enemies and boxes. Enemies and boxes go 40 units past the player's current z, while
 * road segments use a z that grows with each spawn. Level-up requests raised in GUIControls are
 * consumed here, shortening the enemy shot timer and raising PlayerScript's shared speed.
 */
using UnityEngine;

public class ObjectSpawn : MonoBehaviour {

	public GameObject Player;

	//cube
	public GameObject Cube;
	public GameObject CubeS;
	public GameObject CubeS1;
	public GameObject Other;
	public GameObject TreesP;
	public GameObject Trees;

	public int SpawnTreesInt;

	public int EnemyWeaponInt;

	public GameObject E1;
	public GameObject E2;
	public GameObject E3;
	public GameObject E4;

	private Vector3 CubePosV3;
	/// <summary>
	/// Z of the next road segment; it starts at 60 and grows by 50 per spawn, so segments land at
	/// 60, 110, 160 and so on.
	/// </summary>
	private int CubePosZ;
	private bool SpawnCube;

	/// <summary>
	/// Countdown to the next road segment. Start sets it to 0.1 so the first segment appears almost
	/// at once, and each spawn resets it to 5 seconds.
	/// </summary>
	public float GameTime;

	//enemy
	public GameObject Enemy;
	public GameObject PistolEnemy;
	/// <summary>
	/// Chooses the next enemy type: 1 clones PistolEnemy and any other value clones Enemy. It
	/// starts at 0, so the first enemy is always cloned from Enemy.
	/// </summary>
	private int PistolEnemyInt;

	public Vector3 EnemyPosV3;
	private int EnemyPosZ;
	private bool SpawnEnemy;

	public float SpawnEnemyTimer;

	public GameObject Box;
	private float BoxTimer;
	private bool SpawnBox;

	public int GangInt;

	public Material Road1;
	public Material Road2;
	public Material Road3;

	public Material P1;
	public Material P2;
	public Material P3;

	void Start () {
		GameTime = 0.1f;
		CubePosZ = 60;
		BoxTimer = 20;

		CubePosV3 = new Vector3 (Cube.transform.position.x, Cube.transform.position.y, Cube.transform.position.z);
		EnemyPosV3 = new Vector3 (Random.Range (-2.3f, 2.3f), Enemy.transform.position.y, Player.transform.position.z + 40);

		// A stored 0 is saved back as 1 for later runs, but GangInt then keeps its serialized
		// value. That value, or any stored value outside 1 to 4, falls back to 1 just below.
		if (PlayerPrefs.GetInt("GangInt") == 0) {
			PlayerPrefs.SetInt ("GangInt", 1);
		} else if (PlayerPrefs.GetInt ("GangInt") == 1) {
			GangInt = 1;
		} else if (PlayerPrefs.GetInt ("GangInt") == 2) {
			GangInt = 2;
		} else if (PlayerPrefs.GetInt ("GangInt") == 3) {
			GangInt = 3;
		} else if (PlayerPrefs.GetInt ("GangInt") == 4) {
			GangInt = 4;
		}

		if (GangInt != 1 && GangInt != 2 && GangInt != 3 && GangInt != 4) {
			GangInt = 1;

		}

		if (GangInt == 1) {
			Cube.GetComponent<MeshRenderer>().material = Road1;

			CubeS.GetComponent<MeshRenderer>().material = P1;
			CubeS1.GetComponent<MeshRenderer>().material = P1;

			EnemyWeaponInt = 1;

			SpawnTreesInt = 1;
		} else if (GangInt == 2) {
			Cube.GetComponent<MeshRenderer>().material = Road3;

			CubeS.GetComponent<MeshRenderer>().material = P3;
			CubeS1.GetComponent<MeshRenderer>().material = P3;

			EnemyWeaponInt = 2;

			SpawnTreesInt = 2;
		} else if (GangInt == 3) {
			Cube.GetComponent<MeshRenderer>().material = Road1;

			CubeS.GetComponent<MeshRenderer>().material = P1;
			CubeS1.GetComponent<MeshRenderer>().material = P1;

			EnemyWeaponInt = 3;

			SpawnTreesInt = 1;
		} else if (GangInt == 4) {
			Cube.GetComponent<MeshRenderer>().material = Road2;

			CubeS.GetComponent<MeshRenderer>().material = P2;
			CubeS1.GetComponent<MeshRenderer>().material = P2;

			EnemyWeaponInt = 4;

			SpawnTreesInt = 2;
		}

		//trees
		if (SpawnTreesInt == 1) {
			if (TreesP.activeSelf == false) {
				TreesP.SetActive (true);
			}
		} else if (SpawnTreesInt == 2) {
			if (Trees.activeSelf == false) {
				Trees.SetActive (true);
			}
		}

		//enemy weapon
		if (EnemyWeaponInt == 1) {
			E1.SetActive (true);
			E2.SetActive (false);
			E3.SetActive (false);
			E4.SetActive (false);

			Enemy = E1;
		} else if (EnemyWeaponInt == 2) {
			E1.SetActive (false);
			E2.SetActive (true);
			E3.SetActive (false);
			E4.SetActive (false);

			Enemy = E2;
		} else if (EnemyWeaponInt == 3) {
			E1.SetActive (false);
			E2.SetActive (false);
			E3.SetActive (true);
			E4.SetActive (false);

			Enemy = E3;
		} else if (EnemyWeaponInt == 4) {
			E1.SetActive (false);
			E2.SetActive (false);
			E3.SetActive (false);
			E4.SetActive (true);

			Enemy = E4;
		}
	}

	void Update () {
		GameTime -= Time.deltaTime;
		BoxTimer -= Time.deltaTime;

		//levelup
		if (GUIControls.LevelUp == true) {
			//enemy shoot
			if (Enemy.GetComponent<EnemyScript> ().WithPistol == true || Enemy.GetComponent<EnemyScript> ().WithG12 == true) {
				// The shot timer is lowered on the source object, so every enemy cloned from it
				// afterwards inherits the shorter value. The step depends on the weapon flag, for
				// example 0.2 for pistol or G12.
				Enemy.GetComponent<EnemyScript> ().ShootTimer1P -= 0.2f;
			} else if (Enemy.GetComponent<EnemyScript> ().WithUZI == true) {
				Enemy.GetComponent<EnemyScript> ().ShootTimer1P -= 0.04f;
			} else if (Enemy.GetComponent<EnemyScript> ().WithM4 == true) {
				Enemy.GetComponent<EnemyScript> ().ShootTimer1P -= 0.05f;
			}
			//player speed up
			GUIControls.ShowLevelUpText = true;

			// Speed gains apply only while CurrentLevel is 3 or less.
			if (GUIControls.CurrentLevel <= 3) {
				PlayerScript.SpeedUp += 1;
			}

			//level up false
			GUIControls.LevelUp = false;
		}

		//spawn box
		if (BoxTimer <= 0 && SpawnBox == false) {
			SpawnBox = true;
		}
		if (SpawnBox == true) {
			// The int Random.Range excludes its upper bound, so a box gets an integer x from -2 to
			// 2, 40 units ahead of the player.
			GameObject ClonedBox = Instantiate(Box, new Vector3(Random.Range(-2, 3), Player.transform.position.y, Player.transform.position.z + 40), Quaternion.identity) as GameObject;
			SpawnBox = false;
			//box timer
			if (PlayerPrefs.GetInt("GangInt") <= 3) {
				// The delay comes from the saved PlayerPrefs value rather than GangInt. Stored
				// gangs 1 to 3 wait 10 to 49 seconds for the next box, and other values wait 10 to
				// 19 seconds.
				BoxTimer = Random.Range (10, 50);
			} else {
				BoxTimer = Random.Range (10, 20);
			}
		}
		//spawn box end

		//spawn cube
		if (GameTime <= 0 && SpawnCube == false) {
			GameTime = 5;
			SpawnCube = true;
		}

		if (SpawnCube == true) {
			GameObject ClonedCube = Instantiate (Cube, new Vector3 (CubePosV3.x, CubePosV3.y, CubePosZ), Quaternion.identity) as GameObject;
			// Side pieces sit at a fixed x of 9 and -9, at the same z as the road segment.
			GameObject ClonedCubeS = Instantiate (CubeS, new Vector3 (9, -2.6f, CubePosZ), Quaternion.identity) as GameObject;
			GameObject ClonedCubeS1 = Instantiate (CubeS1, new Vector3 (-9, -2.6f, CubePosZ), Quaternion.identity) as GameObject;

			if (SpawnTreesInt == 1) {
				GameObject ClonedTreesP = Instantiate (TreesP, new Vector3 (0, 0, CubePosZ), Quaternion.identity) as GameObject;
			} else if (SpawnTreesInt == 2) {
				GameObject ClonedTrees = Instantiate (Trees, new Vector3 (0, 0, CubePosZ), Quaternion.identity) as GameObject;
			}

			CubePosZ += 50;
			SpawnCube = false;
		}

		//spawn enemy
		SpawnEnemyTimer -= Time.deltaTime;

		// The next delay range narrows as the level rises, from 0.5 to 2 seconds at level 1 down
		// to 0.1 to 0.3 seconds at level 10. For a level outside 1 to 10 no branch runs and the
		// timer stays at or below zero, so an enemy spawns every frame.
		if (SpawnEnemyTimer <= 0 && SpawnEnemy == false) {
			if (GUIControls.CurrentLevel == 1) {
				SpawnEnemyTimer = Random.Range (0.5f, 2);
			} else if (GUIControls.CurrentLevel == 2) {
				SpawnEnemyTimer = Random.Range (0.5f, 1.5f);
			}

			if (GUIControls.CurrentLevel == 3) {
				SpawnEnemyTimer = Random.Range (0.5f, 1f);
			}

			if (GUIControls.CurrentLevel == 4) {
				SpawnEnemyTimer = Random.Range(0.3f, 0.8f);
			}

			if (GUIControls.CurrentLevel == 5) {
				SpawnEnemyTimer = Random.Range(0.2f, 0.8f);
			}
			if (GUIControls.CurrentLevel == 6) {
				SpawnEnemyTimer = Random.Range(0.1f, 0.8f);
			}

			if (GUIControls.CurrentLevel == 7) {
				SpawnEnemyTimer = Random.Range(0.1f, 0.7f);
			}
			if (GUIControls.CurrentLevel == 8) {
				SpawnEnemyTimer = Random.Range(0.1f, 0.6f);
			}
			if (GUIControls.CurrentLevel == 9) {
				SpawnEnemyTimer = Random.Range(0.1f, 0.5f);
			}
			if (GUIControls.CurrentLevel == 10) {
				SpawnEnemyTimer = Random.Range(0.1f, 0.3f);
			}


			SpawnEnemy = true;
		}
			
		if (SpawnEnemy == true) {

			// Enemies go at a random x within 2.75 of centre, turned 180 degrees about y and
			// parented under Other.
			if (PistolEnemyInt == 1) {
				//pistol, spas 12
				GameObject ClonedP1Enemy = Instantiate (PistolEnemy, new Vector3 (Random.Range (-2.75f, 2.75f), -1, Player.transform.position.z + 40), Quaternion.Euler (new Vector3 (0, 180, 0)), Other.transform) as GameObject;
			} else {
				//other enemies
				GameObject ClonedEnemy = Instantiate (Enemy, new Vector3 (Random.Range (-2.75f, 2.75f), -1, Player.transform.position.z + 40), Quaternion.Euler (new Vector3 (0, 180, 0)), Other.transform) as GameObject;
			}
			EnemyPosZ += 30;

			// With int ranges, the pistol enemy gets a 1 in 14 chance for gang 1 and 1 in 7 for
			// other gangs below level 5. From level 5 on its chance rises to 1 in 4.
			if (GUIControls.CurrentLevel < 5) {
				if (GangInt == 1) {
					PistolEnemyInt = Random.Range (1, 15);
				} else {
					PistolEnemyInt = Random.Range (1, 8);
				}
			} else {
				PistolEnemyInt = Random.Range (1, 5);
			}

			SpawnEnemy = false;
		}
		//spawn enemy end
	}
}
