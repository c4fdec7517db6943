/*
 * Moves the player along the track and applies pickups and damage. Update advances a forward z by
 * the static SpeedUp per second. FixedUpdate then moves the rigidbody to that z, taking x from a
 * slider. Trigger and collision handlers match objects by their clone names to change health or
 * armor, award coins or gems, and remove passed road segments.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

	public GameObject Player;

	public GameObject GUIGameObject;

	public static bool PlayerHit;

	public Slider Slider;
	public bool IkActive;

	private float PosZ;

	public int PlayerTotals;
	public int ArmorTotals;
	public static int TotalEnemiesShot;

	public static int EnemyBulletDamage;

	public GameObject CoinsSoundGameObject;
	public AudioClip CoinsSound;
	private bool StartSoundPitchTimer;
	/// <summary>
	/// Each coin pickup raises the pitch by 0.05, and after 2 seconds with no pickup it returns to
	/// 0.9.
	/// </summary>
	private float SoundPitchTimer;

	public static int SpeedUp;

	public AudioClip LevelUpSound;

	void Start () {
		PosZ = Player.transform.position.z;
		PlayerTotals = 100;
		ArmorTotals = 100;
		// Static fields keep their values across scene loads, so Start resets them here.
		TotalEnemiesShot = 0;

		CoinsSoundGameObject.GetComponent<AudioSource> ().pitch = 0.9f;
		StartSoundPitchTimer = false;
		SoundPitchTimer = 2;
		SpeedUp = 5;
	
	}

	void Update () {
		PosZ += Time.deltaTime * SpeedUp;

		if (StartSoundPitchTimer == true) {
			SoundPitchTimer -= Time.deltaTime;
		}
		if (SoundPitchTimer <= 0 && StartSoundPitchTimer == true) {
			StartSoundPitchTimer = false;
			CoinsSoundGameObject.GetComponent<AudioSource> ().pitch = 0.9f;
		}
	}

	void OnTriggerEnter(Collider other) {
		//Bullet
		if (other.gameObject.name == "Sphere (1)(Clone)") {
			// While a vest is worn, hits reduce ArmorTotals instead of PlayerTotals.
			if (GUIControls.WithVest == false) {
				PlayerTotals -= EnemyBulletDamage;
			} else {
				ArmorTotals -= 50;
			}
			PlayerHit = true;
			Destroy (other.gameObject);
		}

		//reward
		if (other.gameObject.name == "Reward" || other.gameObject.name == "Gem") {
			other.gameObject.SetActive (false);
			// The clone copies the source's current pitch, so quick pickups play rising tones.
			// Each clone is destroyed after 3 seconds.
			GameObject ClonedSound = Instantiate (CoinsSoundGameObject) as GameObject;
			ClonedSound.GetComponent<AudioSource> ().PlayOneShot (CoinsSound);
			CoinsSoundGameObject.GetComponent<AudioSource> ().pitch += 0.05f;
			Destroy (ClonedSound, 3);
			StartSoundPitchTimer = true;
			SoundPitchTimer = 2;

			if (other.gameObject.name == "Reward") {
				GUIControls.PlayerCoins += 10;
			} else if (other.gameObject.name == "Gem") {
				GUIControls.PlayerGems += 5;
			}
		}
		//reward end

		//box collec
		if (other.gameObject.name == "Box(Clone)") {
			PlayerTotals = 100;
			PlayerHit = true;
			Destroy (other.gameObject);
			GUIGameObject.GetComponent<AudioSource> ().PlayOneShot (LevelUpSound);
		}
	}

	void OnCollisionEnter(Collision other) {
		//enemy collision
		if (other.gameObject.name == "1(Clone)" || other.gameObject.name == "2(Clone)" || other.gameObject.name == "3(Clone)" || other.gameObject.name == "4(Clone)" || other.gameObject.name == "5(Clone)") {
			if (GUIControls.WithVest == false) {
				PlayerTotals -= 50;
			} else {
				ArmorTotals -= 100;
			}
			PlayerHit = true;

			//mission
			GUIControls.Mission6TimesHit += 1;
		}
	}

	void OnCollisionExit(Collision other) {
		if (other.gameObject.name == "Cube(Clone)") {
			// A road segment is destroyed 10 seconds after the player leaves it.
			Destroy (other.gameObject, 10);
		}
	}

	void FixedUpdate () {
		//Player Movement
		Player.GetComponent<Rigidbody> ().MovePosition (new Vector3(Slider.value,
			Player.transform.position.y, PosZ));
	}
}
