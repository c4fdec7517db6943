/*
 * Picks the equipped weapon from the saved selection and, during the Animator's IK pass, pins both
 * hands to that weapon's grip points. Start turns the saved number into one true flag out of
 * seven, and GunScript reads the same flags. OnAnimatorIK then checks the flags in a fixed order
 * and moves each hand to the matching right and left transforms at full weight.
 */
using UnityEngine;

public class IKControl : MonoBehaviour {
	
	/// <summary>
	/// Cached in Start and used in OnAnimatorIK.
	/// </summary>
	protected Animator animator;
	public GameObject M4;
	/// <summary>
	/// Grip targets come in pairs, R for the right hand and L for the left, with one pair per
	/// weapon.
	/// </summary>
	public Transform M4R, M4L,
	G12R, G12L,
	AKR, AKL,
	MGR, MGL,
	UZR, UZL,
	SCR, SCL,
	M82R, M82L;
	/// <summary>
	/// Start leaves exactly one flag true when the saved selection is 1 to 7. Any other value keeps
	/// whatever the inspector set.
	/// </summary>
	public bool WithG12, WithMG, WithUZI, WithM4, WithAK, WithSC, WithM82;

	void Start () 
	{
		animator = GetComponent<Animator>();

		// A missing key reads as 0, so the first run saves 1 and the UZI becomes the default
		// weapon.
		if (PlayerPrefs.GetInt ("SelectedWeapon") == 0) {
			PlayerPrefs.SetInt ("SelectedWeapon", 1);
		}

		// The saved number maps as 1 UZI, 2 MG, 3 G12, 4 M4, 5 AK, 6 SC and 7 M82.
		if (PlayerPrefs.GetInt ("SelectedWeapon") == 1) {
			WithUZI = true;
			WithMG = false;
			WithG12 = false;
			WithM4 = false;
			WithAK = false;
			WithSC = false;
			WithM82 = false;
		} else if (PlayerPrefs.GetInt ("SelectedWeapon") == 2) {
			WithUZI = false;
			WithMG = true;
			WithG12 = false;
			WithM4 = false;
			WithAK = false;
			WithSC = false;
			WithM82 = false;
		} else if (PlayerPrefs.GetInt ("SelectedWeapon") == 3) {
			WithUZI = false;
			WithMG = false;
			WithG12 = true;
			WithM4 = false;
			WithAK = false;
			WithSC = false;
			WithM82 = false;
		} else if (PlayerPrefs.GetInt ("SelectedWeapon") == 4) {
			WithUZI = false;
			WithMG = false;
			WithG12 = false;
			WithM4 = true;
			WithAK = false;
			WithSC = false;
			WithM82 = false;
		} else if (PlayerPrefs.GetInt ("SelectedWeapon") == 5) {
			WithUZI = false;
			WithMG = false;
			WithG12 = false;
			WithM4 = false;
			WithAK = true;
			WithSC = false;
			WithM82 = false;
		} else if (PlayerPrefs.GetInt ("SelectedWeapon") == 6) {
			WithUZI = false;
			WithMG = false;
			WithG12 = false;
			WithM4 = false;
			WithAK = false;
			WithSC = true;
			WithM82 = false;
		}else if (PlayerPrefs.GetInt ("SelectedWeapon") == 7) {
			WithUZI = false;
			WithMG = false;
			WithG12 = false;
			WithM4 = false;
			WithAK = false;
			WithSC = false;
			WithM82 = true;
		}
	}

	void Update()
	{

	}

	/// <summary>
	/// The Animator calls this on each IK pass, and it only has an effect when the layer has IK
	/// enabled. The first true flag in the order M4, G12, AK, MG, UZI, SC, M82 wins, so with
	/// several flags set only one pair of targets is used. With no flag set, no IK goal is changed.
	/// </summary>
	void OnAnimatorIK()
	{
		if (WithM4 == true) {
			// A weight of 1 makes the IK goal fully replace the animated hand position and
			// rotation.
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, M4R.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, M4R.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, M4L.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, M4L.rotation);
		}
		else if (WithG12 == true) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, G12R.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, G12R.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, G12L.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, G12L.rotation);
		}
		else if (WithAK == true) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, AKR.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, AKR.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, AKL.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, AKL.rotation);
		}
		else if (WithMG == true) { 
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, MGR.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, MGR.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, MGL.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, MGL.rotation);
		}
		else if (WithUZI == true) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, UZR.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, UZR.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, UZL.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, UZL.rotation);
		}
		else if (WithSC == true) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, SCR.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, SCR.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, SCL.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, SCL.rotation);
		}
		else if (WithM82 == true) {
			animator.SetIKPositionWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.RightHand, 1);
			animator.SetIKPositionWeight (AvatarIKGoal.LeftHand, 1);
			animator.SetIKRotationWeight (AvatarIKGoal.LeftHand, 1);

			animator.SetIKPosition (AvatarIKGoal.RightHand, M82R.position);
			animator.SetIKRotation (AvatarIKGoal.RightHand, M82R.rotation);
			animator.SetIKPosition (AvatarIKGoal.LeftHand, M82L.position);
			animator.SetIKRotation (AvatarIKGoal.LeftHand, M82L.rotation);
		}
	}   
}
