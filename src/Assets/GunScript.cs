/*
 * Drives firing for the player's single equipped gun. At start it copies the weapon choice from
 * the player's IKControl, shows only that gun's model and sizes the magazine from the saved
 * upgrade count. Each frame a cooldown arms a shot, and an armed shot spawns a bullet pushed
 * forward with muzzle flash and sound, then the round count drops by one. An empty magazine starts
 * a timed reload that refills it to the size chosen in Start. Shots can also be tallied into
 * per-mission counters picked by the saved current mission.
 */
using UnityEngine;

public class GunScript : MonoBehaviour {

	public GameObject Player, Bullet,
		UZI, UZIBulletPos, UZIFlash,
		MG5, MGBulletPos, MGFlash,
		G12, G12BulletPos, G12Flash,
		M4, M4BulletPos, M4Flash,
		AK, AKBulletPos, AKFlash,
		SC, SCBulletPos, SCFlash,
		M82, M82BulletPos, M82Flash;

	public bool WithUZI,
		WithMG,
		WithG12,
		WithM4,
		WithAK,
		WithSC,
		WithM82;

	/// <summary>
	/// Shared by every instance. It is reset to 0 in Start and raised only while the saved current
	/// mission is 18.
	/// </summary>
	public static int TimesShot;
	/// <summary>
	/// Seconds left before the next shot is armed. Once it reaches zero it is set back to the
	/// weapon's cooldown.
	/// </summary>
	public float ShootTimer;
	/// <summary>
	/// Set when the cooldown expires and cleared when a bullet is spawned. It stays set through a
	/// reload, so the first frame with ammo again fires at once.
	/// </summary>
	public bool Shoot;
	public int TotalBullets;
	/// <summary>
	/// Full magazine size picked in Start. Each reload copies it into TotalBullets.
	/// </summary>
	int TotalWeaponBullets;
	/// <summary>
	/// Counts down only during a reload and is reset to 0.7 seconds after each refill.
	/// </summary>
	public float ReloadTimer;
	bool StartReloadTimer;

	public AudioClip UZISound,
	MGSound,
	G12Sound,
	M4Sound,
	AKSound,
	SCSound,
	M82Sound,
	ReloadSound;

	// Use this for initialization
	void Start () {

		// Reads the flags as IKControl holds them at this moment, so IKControl's Start must
		// already have set them from the saved selection.
		WithUZI = Player.GetComponent<IKControl> ().WithUZI;
		WithMG = Player.GetComponent<IKControl> ().WithMG;
		WithG12 = Player.GetComponent<IKControl> ().WithG12;
		WithM4 = Player.GetComponent<IKControl> ().WithM4;
		WithAK = Player.GetComponent<IKControl> ().WithAK;
		WithSC = Player.GetComponent<IKControl> ().WithSC;
		WithM82 = Player.GetComponent<IKControl> ().WithM82;

		TimesShot = 0;

		// If more than one flag is set, each later block overrides the earlier ones, so the last
		// true flag decides which model stays visible. With no flag set, no model is changed.
		if (WithUZI) {
			UZI.SetActive (true);
			MG5.SetActive (false);
			G12.SetActive (false);
			M4.SetActive (false);
			AK.SetActive (false);
			SC.SetActive (false); 
			M82.SetActive (false);
		}

		if (WithMG) {
			UZI.SetActive (false);
			MG5.SetActive (true);
			G12.SetActive (false);
			M4.SetActive (false);
			AK.SetActive (false);
			SC.SetActive (false); 
			M82.SetActive (false);
		}
		if (WithG12) {
			UZI.SetActive (false);
			MG5.SetActive (false);
			G12.SetActive (true);
			M4.SetActive (false);
			AK.SetActive (false);
			SC.SetActive (false); 
			M82.SetActive (false);
		}
		if (WithM4) {
			UZI.SetActive (false);
			MG5.SetActive (false);
			G12.SetActive (false);
			M4.SetActive (true);
			AK.SetActive (false);
			SC.SetActive (false); 
			M82.SetActive (false);
		}
		if (WithAK) {
			UZI.SetActive (false);
			MG5.SetActive (false);
			G12.SetActive (false);
			M4.SetActive (false);
			AK.SetActive (true);
			SC.SetActive (false); 
			M82.SetActive (false);
		}
		if (WithSC) {
			UZI.SetActive (false);
			MG5.SetActive (false);
			G12.SetActive (false);
			M4.SetActive (false);
			AK.SetActive (false);
			SC.SetActive (true);
			M82.SetActive (false);
		}
		if (WithM82) {
			UZI.SetActive (false);
			MG5.SetActive (false);
			G12.SetActive (false);
			M4.SetActive (false);
			AK.SetActive (false);
			SC.SetActive (false); 
			M82.SetActive (true);
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so a weapon that was never upgraded gets
		// the lowest size. Example: an UZI with 3 or 4 upgrades gets 45 rounds and one with 5 gets
		// 50. A count above 5 matches no branch and leaves the magazine at 0.
		if (WithUZI) {
			if (PlayerPrefs.GetInt ("TimesUpgradedUZI") < 3) {
				TotalWeaponBullets = 40;
				TotalBullets = 40;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 3) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 4) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 5) {
				TotalWeaponBullets = 50;
				TotalBullets = 50;
			}
		}

		else if (WithMG) {
			if (PlayerPrefs.GetInt ("TimesUpgradedMG") < 3) {
				TotalWeaponBullets = 40;
				TotalBullets = 40;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 3) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 4) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 5) {
				TotalWeaponBullets = 50;
				TotalBullets = 50;
			}
		}
		else if (WithG12) {
			// Zero upgrades give 15 rounds, and any upgrade at all gives 20.
			if (PlayerPrefs.GetInt ("TimesUpgradedG12") == 0) {
				TotalWeaponBullets = 15;
				TotalBullets = 15;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedG12") >= 1) {
				TotalWeaponBullets = 20;
				TotalBullets = 20;
			}
		}
		else if (WithM4) {
			if (PlayerPrefs.GetInt ("TimesUpgradedM4") < 3) {
				TotalWeaponBullets = 40;
				TotalBullets = 40;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 3) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 4) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 5) {
				TotalWeaponBullets = 50;
				TotalBullets = 50;
			}
		}
		else if (WithAK) {
			// Upgrades 0 to 3 give 40 rounds, and anything higher gives 45.
			if (PlayerPrefs.GetInt ("TimesUpgradedAK") <= 3) {
				TotalWeaponBullets = 40;
				TotalBullets = 40;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedAK") > 3) {
				TotalWeaponBullets = 45;
				TotalBullets = 45;
			}
		}
		else if (WithSC) {
			// Steps are 30 rounds up to 1 upgrade, 35 at 2 or 3, and 40 above 3.
			if (PlayerPrefs.GetInt ("TimesUpgradedSC") <= 1) {
				TotalWeaponBullets = 30;
				TotalBullets = 30;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 2) {
				TotalWeaponBullets = 35;
				TotalBullets = 35;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 3) {
				TotalWeaponBullets = 35;
				TotalBullets = 35;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedSC") > 3) {
				TotalWeaponBullets = 40;
				TotalBullets = 40;
			}
		}
		else if (WithM82) {
			// Sizes go 10 at no upgrades, 15 for 1 to 4, then 20 at 5. A count outside 0 to 5
			// matches nothing.
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 0) {
				TotalWeaponBullets = 10;
				TotalBullets = 10;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 1) {
				TotalWeaponBullets = 15;
				TotalBullets = 15;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 2) {
				TotalWeaponBullets = 15;
				TotalBullets = 15;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 3) {
				TotalWeaponBullets = 15;
				TotalBullets = 15;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 4) {
				TotalWeaponBullets = 15;
				TotalBullets = 15;
			}
			if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 5) {
				TotalWeaponBullets = 20;
				TotalBullets = 20;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down every frame, even during a reload, so the cooldown and the reload run side
		// by side.
		ShootTimer -= Time.deltaTime;
		// Re-arms only when no shot is waiting. While a shot waits for ammo, the timer keeps
		// falling below zero.
		if (ShootTimer <= 0f && Shoot == false) {
			if (WithUZI) {
				// Cooldown example: an UZI with 2 or more upgrades waits 0.08 s between shots,
				// about 12 shots per second, against 0.09 s at 0 or 1 upgrades.
				if (PlayerPrefs.GetInt ("TimesUpgradedUZI") <= 1) {
					ShootTimer = .09f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedUZI") > 1) {
					ShootTimer = 0.08f;
				}
			}
			else if (WithMG) {
				if (PlayerPrefs.GetInt ("TimesUpgradedMG") <= 1) {
					ShootTimer = .09f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedMG") > 1) {
					ShootTimer = 0.08f;
				}
			}
			else if (WithG12) {
				// G12 steps from 0.5 s to 0.4 s at exactly 3 upgrades and to 0.3 s above that.
				if (PlayerPrefs.GetInt ("TimesUpgradedG12") < 3) {
					ShootTimer = .5f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedG12") == 3) {
					ShootTimer = .4f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedG12") > 3) {
					ShootTimer = .3f;
				}
			}
			else if (WithM4) {
				if (PlayerPrefs.GetInt ("TimesUpgradedM4") <= 1) {
					ShootTimer = .1f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedM4") > 1) {
					ShootTimer = 0.08f;
				}
			}
			else if (WithAK) {
				if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 0) {
					ShootTimer = .12f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 1) {
					ShootTimer = .1f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 2) {
					ShootTimer = .1f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedAK") >= 3) {
					ShootTimer = .09f;
				}
			}
			else if (WithSC) {
				if (PlayerPrefs.GetInt ("TimesUpgradedSC") < 5) {
					ShootTimer = .15f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 5) {
					ShootTimer = .12f;
				}
			}
			else if (WithM82) {
				if (PlayerPrefs.GetInt ("TimesUpgradedM82") <= 1) {
					ShootTimer = .3f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 2) {
					ShootTimer = .28f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedM82") == 3) {
					ShootTimer = .26f;
				}
				if (PlayerPrefs.GetInt ("TimesUpgradedM82") > 3) {
					ShootTimer = .24f;
				}
			}
			Shoot = true;
		}
		// StartReloadTimer limits the reload sound to a single play per empty magazine.
		if (TotalBullets <= 0 && StartReloadTimer == false) {
			StartReloadTimer = true;
			Player.GetComponent<AudioSource> ().PlayOneShot (ReloadSound);
		}
		if (StartReloadTimer == true) {
			ReloadTimer -= Time.deltaTime;
		}
		// This check runs every frame, but the timer only falls while a reload is running, so
		// after the first frame it only passes zero at the end of a reload. Example: with 0.7 s
		// left at 60 frames per second, the magazine refills about 42 frames after it empties.
		if (ReloadTimer <= 0f) {
			StartReloadTimer = false;
			ReloadTimer = .7f;
			TotalBullets = TotalWeaponBullets;
		}
		// Each set flag spawns its own bullet, yet the round count drops only once per frame.
		if (Shoot == true && TotalBullets > 0) {
			if (WithUZI) {
				GameObject B = (GameObject)Instantiate (Bullet, UZIBulletPos.transform.position, Quaternion.identity);
				// Vector3.forward is world +Z and the bullet is spawned with identity rotation, so
				// every shot travels the same way whatever the gun is facing. Each bullet is
				// destroyed after 3 seconds.
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				UZIFlash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (UZISound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithMG) {
				GameObject B = (GameObject)Instantiate (Bullet, MGBulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				MGFlash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (MGSound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithG12) {
				GameObject B = (GameObject)Instantiate (Bullet, G12BulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				G12Flash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (G12Sound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithM4) {
				GameObject B = (GameObject)Instantiate (Bullet, M4BulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				M4Flash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (M4Sound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithAK) {
				GameObject B = (GameObject)Instantiate (Bullet, AKBulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				AKFlash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (AKSound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithSC) {
				GameObject B = (GameObject)Instantiate (Bullet, SCBulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				SCFlash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (SCSound);
				Shoot = false;
				Destroy (B, 3f);
			}
			if (WithM82) {
				GameObject B = (GameObject)Instantiate (Bullet, M82BulletPos.transform.position, Quaternion.identity);
				B.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3000f);
				M82Flash.GetComponent<ParticleSystem> ().Play ();
				Player.GetComponent<AudioSource> ().PlayOneShot (M82Sound);
				Shoot = false;
				Destroy (B, 3f);
			}

			// Adds the shot to one tally chosen by the saved mission number. Missions 5 and 11 go
			// to counters on GUIControls, mission 18 goes to TimesShot, and any other mission is
			// not counted.
			if (PlayerPrefs.GetInt ("CurrentMission") == 5) {
				GUIControls.Mission5TimesShot += 1;
			} else if (PlayerPrefs.GetInt ("CurrentMission") == 11) {
				GUIControls.Mission11TimesShot += 1;
			} else if (PlayerPrefs.GetInt ("CurrentMission") == 18) {
				TimesShot += 1;
			}
			TotalBullets -= 1;
		}
	}
}
