/*
 * Drives one enemy that slides toward decreasing z, fires at the player once lined up, and loses
 * hit points when struck. Start reads the player's weapon flags and saved upgrade counts to set
 * how much each hit removes. It also uses the enemy's own weapon flag and the current level to set
 * its firing delays and the shared damage its bullets deal. Update moves the enemy and runs two
 * countdowns: one that must elapse while the player stays lined up, and one that spaces shots. It
 * then spawns bullets and handles death once hit points reach zero. OnAnimatorIK pins the hands to
 * the held weapon, and OnTriggerEnter applies hits and redraws the health bar.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

    /// <summary>
    /// Cached reference to this object, set in Start; Update reads its transform and Rigidbody
    /// every frame.
    /// </summary>
    GameObject Enemy;
    public GameObject Player, Bullet, ShootSound, Pistol, UZI, G12, M4;
    public bool WithPistol, WithUZI, WithG12, WithM4;
    protected Animator animator;
    /// <summary>
    /// ShootTimer is reloaded from ShootTimerP after each shot, and ShootTimer1 is reset to
    /// ShootTimer1P whenever the player leaves the firing line; PosZ is the z position Update
    /// writes each frame.
    /// </summary>
    public float ShootTimerP, ShootTimer1P, PosZ, MoveSpeed;
    public Transform PistolR, PistolL, PistolBulletPos, UZR, UZL, UZIBulletPos, G12R, G12L, G12BulletPos, M4R, M4L, M4BulletPos;
    public AudioClip PistolSound, G12Sound, UZISound, M4Sound;

    /// <summary>
    /// ShootTimer counts down every frame and gates each shot, ShootTimer1 counts down only while
    /// the player is lined up, and SpawnTime counts up from zero since spawn.
    /// </summary>
    float ShootTimer, ShootTimer1, GameTime, SpawnTime;
    bool Shoot, CanShoot, CanShootTimer, StartShootTimer;
    /// <summary>
    /// EnemyTotals is hit points, starting at 100, and BulletTotals is what each player projectile
    /// subtracts from it.
    /// </summary>
    public int EnemyTotals, BulletTotals;

    void Start () {
        Enemy = gameObject;
        // PosZ is seeded from the spawn position so movement continues from where the enemy
        // appeared.
        PosZ = Enemy.transform.position.z;
        animator = GetComponent<Animator>();
        GameTime = 5f; EnemyTotals = 100;

        // These copies run before the weapon block below overwrites ShootTimerP and ShootTimer1P,
        // so the first countdowns use the values set on the object and later reloads and resets
        // use the level values.
        if (gameObject.name != "5(Clone)")
        {
            ShootTimer1 = ShootTimer1P;
            ShootTimer = ShootTimerP;
        }
        else
        {
            // The object named "5(Clone)" skips the lining-up check in Update, so it starts with
            // the aim delay already elapsed and both firing permissions granted, leaving only the
            // shot spacing.
            ShootTimer1 = 0f;
            ShootTimer1P = 0f;
            ShootTimer = 0.5f;
            ShootTimerP = 0.5f;
            CanShootTimer = true;
            CanShoot = true;
        }
        // Each block below tests one player weapon flag in turn and overwrites BulletTotals, so if
        // several flags are true the last tested one wins, and if none is true BulletTotals keeps
        // the value set on the object. PlayerPrefs.GetInt returns 0 for a missing key, which
        // selects the base value.
        if (Player.GetComponent<IKControl>().WithUZI == true)
        {
            // Upgrade counts 1 to 3 share the middle value and anything above 3 gives the top
            // value; for example, an UZI upgraded twice removes 26 per hit, so four hits take 100
            // down to -4.
            if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 0)
            {
                BulletTotals = 20;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 1)
            {
                BulletTotals = 26;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 2)
            {
                BulletTotals = 26;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedUZI") == 3)
            {
                BulletTotals = 26;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedUZI") > 3)
            {
                BulletTotals = 30;
            }
        }

        if (Player.GetComponent<IKControl>().WithMG == true)
        {
            if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 0)
            {
                BulletTotals = 30;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 1)
            {
                BulletTotals = 35;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 2)
            {
                BulletTotals = 35;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedMG") == 3)
            {
                BulletTotals = 35;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedMG") > 3)
            {
                BulletTotals = 40;
            }
        }

        if (Player.GetComponent<IKControl>().WithG12 == true)
        {
            // Here the base value covers counts 0 and 1, and the top value needs at least 5
            // upgrades.
            if (PlayerPrefs.GetInt("TimesUpgradedG12") <= 1)
            {
                BulletTotals = 75;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedG12") == 2)
            {
                BulletTotals = 80;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedG12") == 3)
            {
                BulletTotals = 80;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedG12") == 4)
            {
                BulletTotals = 80;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedG12") >= 5)
            {
                BulletTotals = 85;
            }
        }

        if (Player.GetComponent<IKControl>().WithM4 == true)
        {
            if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 0)
            {
                BulletTotals = 40;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 1)
            {
                BulletTotals = 45;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 2)
            {
                BulletTotals = 45;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedM4") == 3)
            {
                BulletTotals = 45;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedM4") > 3)
            {
                BulletTotals = 50;
            }
        }

        if (Player.GetComponent<IKControl>().WithAK == true)
        {
            if (PlayerPrefs.GetInt ("TimesUpgradedAK") <= 1)
            {
                BulletTotals = 45;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 2)
            {
                BulletTotals = 50;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 3)
            {
                BulletTotals = 50;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedAK") == 4)
            {
                BulletTotals = 50;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedAK") >= 5)
            {
                BulletTotals = 55;
            }
        }

        if (Player.GetComponent<IKControl>().WithSC == true)
        {
            if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 0)
            {
                BulletTotals = 70;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 1)
            {
                BulletTotals = 75;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedSC") == 2)
            {
                BulletTotals = 75;
            }
            else if (PlayerPrefs.GetInt ("TimesUpgradedSC") >= 3)
            {
                BulletTotals = 80;
            }
        }

        // There is no upgrade check here: 100 per hit drops a fresh enemy from 100 to 0 in one
        // hit, which the death check in Update accepts.
        if (Player.GetComponent<IKControl>().WithM82 == true)
        {
            BulletTotals = 100;
        }


        // Only the first true enemy weapon flag is used. EnemyBulletDamage is assigned through the
        // class name, so all enemies share it and the most recently started one decides its value.
        if (WithPistol == true)
        {
            PlayerScript.EnemyBulletDamage = 10;

            // Across levels ShootTimerP stays fixed per weapon while ShootTimer1P shrinks. Levels
            // 5 and above use the level 5 values, and a level below 1 leaves both as set on the
            // object.
            if (GUIControls.CurrentLevel == 1)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1.5f;
            }
            else if (GUIControls.CurrentLevel == 2)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1.5f;
            }
            else if (GUIControls.CurrentLevel == 3)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1.5f;
            }
            else if (GUIControls.CurrentLevel == 4)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1f;
            }
            else if (GUIControls.CurrentLevel >= 5)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1f;
            }
        }

        else if (WithG12 == true)
        {
            PlayerScript.EnemyBulletDamage = 30;

            if (GUIControls.CurrentLevel == 1)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1.5f;
            }
            else if (GUIControls.CurrentLevel == 2)
            {
                ShootTimerP = .7f;
                ShootTimer1P = 1f;
            }
            else if (GUIControls.CurrentLevel == 3)
            {
                ShootTimerP = .7f;
                ShootTimer1P = .9f;
            }
            else if (GUIControls.CurrentLevel == 4)
            {
                ShootTimerP = .7f;
                ShootTimer1P = .8f;
            }
            else if (GUIControls.CurrentLevel >= 5)
            {
                ShootTimerP = .7f;
                ShootTimer1P = .7f;
            }
        }

        else if (WithUZI == true)
        {
            PlayerScript.EnemyBulletDamage = 20;

            if (GUIControls.CurrentLevel == 1)
            {
                ShootTimerP = .2f;
                ShootTimer1P = 0.8f;
            }
            else if (GUIControls.CurrentLevel == 2)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .7f;
            }
            else if (GUIControls.CurrentLevel == 3)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .6f;
            }
            else if (GUIControls.CurrentLevel == 4)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .5f;
            }
            else if (GUIControls.CurrentLevel >= 5)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .5f;
            }
        }

        else if (WithM4 == true)
        {
            PlayerScript.EnemyBulletDamage = 30;

            if (GUIControls.CurrentLevel == 1)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .5f;
            }
            else if (GUIControls.CurrentLevel == 2)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .4f;
            }
            else if (GUIControls.CurrentLevel == 3)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .3f;
            }
            else if (GUIControls.CurrentLevel == 4)
            {
                ShootTimerP = .2f;
                ShootTimer1P = .2f;
            }
            else if (GUIControls.CurrentLevel >= 5)
            {
                ShootTimerP = .2f;
                // For example, an M4 enemy on level 5 needs the player lined up for 0.1 s, then
                // fires every 0.2 s while they stay lined up.
                ShootTimer1P = .1f;
            }
        }
    }

    void Update ()
    {
        // Movement is written straight to the Rigidbody position along z only, at MoveSpeed units
        // per second, keeping the current x and y.
        PosZ -= Time.deltaTime * MoveSpeed;
        GameTime -= Time.deltaTime;

        Enemy.GetComponent<Rigidbody>().position = new Vector3 (Enemy.transform.position.x, Enemy.transform.position.y, PosZ);

        SpawnTime += Time.deltaTime;
        // ShootTimer keeps falling below zero while firing is blocked, so the next permitted frame
        // fires at once.
        ShootTimer -= Time.deltaTime;

        if (gameObject.name != "5(Clone)")
        {
            // The lining-up test checks that the x positions fall within a 0.5 band. At z below 0
            // it uses the sum instead of the difference, matching the player against the enemy's
            // mirrored x. For example, an enemy at x = 2 with z < 0 and a player at x = -2.3 give
            // a sum of -0.3, inside the band.
            if (Enemy.transform.position.z >= 0)
            {
                if (Player.transform.position.x - Enemy.transform.position.x < 0.5f && Player.transform.position.x - Enemy.transform.position.x > -0.5f)
                {
                    CanShoot = true;
                    StartShootTimer = true;
                }
                else
                {
                    StartShootTimer = false;
                    // Leaving the band resets the aim delay, so it must elapse in one unbroken
                    // stretch of lining up.
                    ShootTimer1 = ShootTimer1P;
                }
            }
            else if (Enemy.transform.position.z < 0)
            {
                if (Player.transform.position.x + Enemy.transform.position.x < 0.5f && Player.transform.position.x + Enemy.transform.position.x > -0.5f)
                {
                    CanShoot = true;
                    StartShootTimer = true;
                }
                else
                {
                    StartShootTimer = false;
                    ShootTimer1 = ShootTimer1P;
                }
            }
        }
        if (StartShootTimer == true)
        {
            ShootTimer1 -= Time.deltaTime;
        }

        if (ShootTimer1 <= 0f)
        {
            // This class never sets CanShootTimer back to false, so once the aim delay has run out
            // it stays satisfied. Later shots then depend on CanShoot, which the lining-up test
            // grants again on each frame the player is in the band.
            CanShootTimer = true;
        }

        // Shoot is raised here and lowered only by an actual shot below, so the countdown cannot
        // restart while a shot is pending.
        if (ShootTimer <= 0f && Shoot == false && CanShoot == true && CanShootTimer == true)
        {
            Shoot = true;
            ShootTimer = ShootTimerP;
        }

        if (Shoot == true)
        {
            if (WithPistol == true)
            {
                // Among pistol enemies, only objects named "1(Clone)" or "5(Clone)" spawn a
                // bullet.
                if (gameObject.name == "1(Clone)")
                {
                    // The bullet takes the muzzle's world position but the weapon's local
                    // rotation, and it is pushed backwards in its own frame. It is removed after 3
                    // s whether or not it hits.
                    GameObject Currentbullet = (GameObject)Instantiate(Bullet, PistolBulletPos.position, Pistol.transform.localRotation);
                    Currentbullet.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 500);
                    ShootSound.GetComponent<AudioSource>().PlayOneShot(PistolSound);
                    Destroy(Currentbullet, 3f);
                    Shoot = false;
                    CanShoot = false;
                }
                else if (gameObject.name == "5(Clone)")
                {
                    // Because && binds tighter than ||, this fires only within 3 s of spawning
                    // below level 3 and within 2 s from level 3 on. For example, at SpawnTime 2.5
                    // it fires on level 2 but not on level 3. CanShoot is not cleared, so shots
                    // repeat every ShootTimerP seconds through that window.
                    if (GUIControls.CurrentLevel < 3 && SpawnTime < 3f || GUIControls.CurrentLevel >= 3 && SpawnTime < 2f)
                    {
                        GameObject Currentbullet1 = (GameObject)Instantiate(Bullet, PistolBulletPos.position, Pistol.transform.localRotation);
                        Currentbullet1.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 500);
                        ShootSound.GetComponent<AudioSource>().PlayOneShot(PistolSound);
                        Destroy(Currentbullet1, 3f);
                        // After the window closes Shoot is left raised, so this enemy fires no
                        // more.
                        Shoot = false;
                    }
                }
            }

            else if (WithUZI == true)
            {
                GameObject Currentbullet = (GameObject)Instantiate(Bullet, UZIBulletPos.position, UZI.transform.localRotation);
                Currentbullet.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 500);
                ShootSound.GetComponent<AudioSource>().PlayOneShot(UZISound);
                Destroy(Currentbullet, 3f);
                Shoot = false;
                // Clearing CanShoot means the next shot waits until the lining-up test runs again
                // with the player in the band.
                CanShoot = false;
            }

            else if (WithG12 == true)
            {
                GameObject Currentbullet = (GameObject)Instantiate(Bullet, G12BulletPos.position, G12.transform.localRotation);
                Currentbullet.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 500);
                ShootSound.GetComponent<AudioSource>().PlayOneShot(G12Sound);
                Destroy(Currentbullet, 3f);
                Shoot = false;
                CanShoot = false;
            }

            else if (WithM4 == true)
            {
                GameObject Currentbullet = (GameObject)Instantiate(Bullet, M4BulletPos.position, M4.transform.localRotation);
                Currentbullet.GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 500);
                ShootSound.GetComponent<AudioSource>().PlayOneShot(M4Sound);
                Destroy(Currentbullet, 3f);
                Shoot = false;
                CanShoot = false;
            }
        }

        // Each block below takes whatever child is at index 2, launches it and detaches it.
        // Detaching shifts the next child into index 2, so the second block acts on a different
        // child with a weaker upward push.
        if (EnemyTotals <= 0)
        {
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 1000);
            transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * -1000);
            transform.GetChild(2).SetParent(null);
            transform.GetChild(2).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 500);
            transform.GetChild(2).gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * -1000);
            transform.GetChild(2).SetParent(null);
            // Scoring and counting happen in the same frame as Destroy, so each death is counted
            // once.
            GUIControls.AddScore = true;
            PlayerScript.TotalEnemiesShot += 1;

            if (gameObject.name == "5(Clone)")
            {
                // Mission counters are read from the saved CurrentMission value and advance only
                // for the "5(Clone)" object on missions 7 and 17.
                if (PlayerPrefs.GetInt("CurrentMission") == 7)
                {
                    GUIControls.Mission7ShotY += 1;
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 17)
                {
                    GUIControls.Mission17ShotY += 1;
                }
            }

            Destroy(gameObject);
        }
    }

    void OnAnimatorIK()
    {
        // Full weight on both position and rotation makes the hands follow the grip transforms
        // exactly. Only the first true weapon flag applies, and with none the animator's own hand
        // poses are kept.
        if (WithPistol == true)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKPosition(AvatarIKGoal.RightHand, PistolR.position);
            animator.SetIKRotation(AvatarIKGoal.RightHand, PistolR.rotation);
            animator.SetIKPosition(AvatarIKGoal.LeftHand, PistolL.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, PistolL.rotation);
        }
        else if (WithUZI == true)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKPosition(AvatarIKGoal.RightHand, UZR.position);
            animator.SetIKRotation(AvatarIKGoal.RightHand, UZR.rotation);
            animator.SetIKPosition(AvatarIKGoal.LeftHand, UZL.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, UZL.rotation);
        }
        else if (WithG12 == true)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKPosition(AvatarIKGoal.RightHand, G12R.position);
            animator.SetIKRotation(AvatarIKGoal.RightHand, G12R.rotation);
            animator.SetIKPosition(AvatarIKGoal.LeftHand, G12L.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, G12L.rotation);
        }
        else if (WithM4 == true)
        {
            animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
            animator.SetIKPosition(AvatarIKGoal.RightHand, M4R.position);
            animator.SetIKRotation(AvatarIKGoal.RightHand, M4R.rotation);
            animator.SetIKPosition(AvatarIKGoal.LeftHand, M4L.position);
            animator.SetIKRotation(AvatarIKGoal.LeftHand, M4L.rotation);
        }
    }

    void OnTriggerEnter (Collider other)
    {
        // Only projectiles named "Sphere(Clone)" count as hits; each subtracts the per-hit value
        // computed in Start.
        if (other.gameObject.name == "Sphere(Clone)")
        {
            EnemyTotals -= BulletTotals;

            // The bar shows one underscore per full 20 hit points plus one, red below 40 and green
            // from 40. For example, 100 minus 30 gives 70, which draws four green underscores. At
            // 100 or more the text is not touched, and at zero or below a single red underscore
            // shows until Update destroys the enemy.
            if (EnemyTotals < 20)
            {
                gameObject.GetComponentInChildren<TextMesh>().text = "_";
                gameObject.GetComponentInChildren<TextMesh>().color = Color.red;
            }
            else if (EnemyTotals >= 20 && EnemyTotals < 40)
            {
                gameObject.GetComponentInChildren<TextMesh>().text = "__";
                gameObject.GetComponentInChildren<TextMesh>().color = Color.red;
            }
            else if (EnemyTotals >= 40 && EnemyTotals < 60)
            {
                gameObject.GetComponentInChildren<TextMesh>().text = "___";
                gameObject.GetComponentInChildren<TextMesh>().color = Color.green;
            }
            else if (EnemyTotals >= 60 && EnemyTotals < 80)
            {
                gameObject.GetComponentInChildren<TextMesh>().text = "____";
                gameObject.GetComponentInChildren<TextMesh>().color = Color.green;
            }
             else if (EnemyTotals >= 80 && EnemyTotals < 100)
            {
                gameObject.GetComponentInChildren<TextMesh>().text = "_____";
                gameObject.GetComponentInChildren<TextMesh>().color = Color.green;
            }

            // The projectile is destroyed on contact, so it is removed after its first hit.
            Destroy(other.gameObject);
        }

        // Reaching the object named "EndCube" removes the enemy without the score and counter
        // updates that a kill makes.
        if (other.gameObject.name == "EndCube")
        {
            Destroy(gameObject);
        }
    }
}
