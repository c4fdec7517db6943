// The editor's part: the scenes "StartScreen" and "Level1" as their scene files would hold them,
// built in code and registered with the host in build order. Every public field of a script is
// wired to the object named after it (or its alias below), looked up in the script's own hierarchy
// first, then in the scene, then among the prefab assets; a missing one is made as a UI object
// carrying the field's component. Art, sounds and materials are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Registration order is build order: StartScreen is index 0 and Level1 index 1, which
    /// Application.LoadLevel and loadedLevel rely on. Host.Load calls the builder on every load, so
    /// a scene always starts from fresh objects.
    /// </summary>
    public static void Register()
    {
        Host.Register("StartScreen", StartScreen);
        Host.Register("Level1", Level1);
    }

    static IEnumerable<GameObject> StartScreen()
    {
        // No aliases, so every field in this scene is wired to an object bearing the field's own
        // name.
        var scene = new Builder(new Dictionary<string, string>());
        // A string among the parts becomes a plain child of the same kind as its parent, so these
        // menu entries are UI objects under their panel.
        scene.Roots.AddRange(new[]
        {
            Ui("Main", typeof(StartScreenScript), typeof(UnityAds), typeof(LeaderboardsScript), typeof(AudioSource)),
            Ui("Canvas", typeof(Canvas), typeof(CanvasScaler)),
            Ui("MenuGameObject", "TotalCoins", "TotalGems", "CoinsButton", "GemsButton", "PauseButton"),
            Ui("SelectWeapons", Ui("Weapon", typeof(RawImage)), "SelectWeaponText", "WeaponText", "Slider1", "Slider2", "Slider3",
                Ui("BuyWeaponText", Ui("CoinIcon", typeof(RawImage)), Ui("GemIcon", typeof(RawImage))),
                "PreviousWeapon", "NextWeapon", "UpgradeWeapon", "BuyWeapon", "BuyWeaponG", "PlayButton"),
            Hidden(Ui("SelectGang", "SelectGangText", Ui("Gangs", "Gang1", "Gang2", "Gang3", "Gang4"), "GangText", "GangMultiplierText",
                "GangCompletionText", "GangSlider1", "GangSlider2", "PreviousGang", "NextGang", "SelectGangPlay", "SelectGangClose")),
            Hidden(Ui("Locked", "LockedContinue")),
            Hidden(Ui("PauseMenu", "PauseClose", "PausePrivacyPolicy", "PauseExitGame")),
            Hidden(Ui("PauseTextGameObject", "PauseTextTitle", "PauseText", "PauseTextYes", "PauseTextNo")),
            Hidden(Ui("GemsVideo", "GetGemsYes", "GetGemsNo")),
            Hidden(Ui("CoinsVideo", "GetCoinsYes", "GetCoinsNo")),
            Hidden(Ui("Loading")),
        });
        // Wire runs only after every root is in place, so a field can find objects declared after
        // its script. Objects it has to make are appended to Roots, so they are returned too.
        scene.Wire();
        return scene.Roots;
    }

    static IEnumerable<GameObject> Level1()
    {
        // A "Script.Field" key applies to that script only and beats a plain field key.
        // GunScript's Bullet is wired to "Sphere", while EnemyScript's Bullet is wired to "Sphere
        // (1)".
        var scene = new Builder(new Dictionary<string, string>
        {
            ["GUIGameObject"] = "GUI", ["E1"] = "1", ["E2"] = "2", ["E3"] = "3", ["E4"] = "4", ["Enemy"] = "1", ["PistolEnemy"] = "5",
            ["GunScript.Bullet"] = "Sphere", ["EnemyScript.Bullet"] = "Sphere (1)",
        });
        // Start runs in this order: the player before its gun and the enemies (they read its weapon),
        // ObjectSpawn before the GUI (which reads its gang), the GUI before the enemies (they read its level).
        scene.Roots.AddRange(new[]
        {
            World("Player", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(IKControl), typeof(PlayerScript),
                World("Gun", typeof(GunScript), Weapon("UZI", "UZR", "UZL", "UZIBulletPos", "UZIFlash"), Weapon("MG5", "MGR", "MGL", "MGBulletPos", "MGFlash"),
                    Weapon("G12", "G12R", "G12L", "G12BulletPos", "G12Flash"), Weapon("M4", "M4R", "M4L", "M4BulletPos", "M4Flash"),
                    Weapon("AK", "AKR", "AKL", "AKBulletPos", "AKFlash"), Weapon("SC", "SCR", "SCL", "SCBulletPos", "SCFlash"),
                    Weapon("M82", "M82R", "M82L", "M82BulletPos", "M82Flash"))),
            World("ObjectSpawn", typeof(ObjectSpawn)),
            World("GUI", typeof(GUIControls), typeof(LeaderboardsScript), typeof(UnityAds), typeof(AudioSource)),
            Enemy("1"), Enemy("2"), Enemy("3"), Enemy("4"),
            World("Cube", typeof(MeshRenderer)), World("CubeS", typeof(MeshRenderer)), World("CubeS1", typeof(MeshRenderer)),
            Hidden(World("TreesP")), Hidden(World("Trees")), World("Other"), World("EndCube"),
            World("DirectionalLight", typeof(Light)), World("MainCamera", typeof(Camera)), World("CoinsSoundGameObject", typeof(AudioSource)),
            Ui("Canvas", typeof(Canvas), typeof(CanvasScaler)),
            Ui("Menu", "TotalCoinsText", "TotalGemsText", "TotalsButton", "TotalsText", "TimeText", "CoinsButton", "GemsButton"),
            Ui("MenuB"),
            Hidden(Ui("StartScreen", "StartScreenHighScoreText", "StartScreenPlay", "StartScreenPause")),
            Ui("CoinsGameObject", "CoinsText"), Ui("GemsGameObject", "GemsText"),
            Ui("PlayMissions", "PlayMissionsText"), Ui("PlayerTotalsColor", typeof(RawImage)),
            Hidden(Ui("CompletedMission")),
            Hidden(Ui("ContinuePlaying", "ContinuePlayingText", "ContinuePlayingYes", "ContinuePlayingNo")),
            Hidden(Ui("GameOverGameObject", "GameOverScoreText", "GameOverHighScoreText", "CoinsReward", "GemsReward",
                "RestartGame", "GameOverStore", "Leaderboards", "DoubleRewards")),
            Hidden(Ui("PlayerWonGameObject", "WonNext")),
            Hidden(Ui("Refill", "RefillYes", "RefillNo")),
            Hidden(Ui("GemsVideo", "GetGemsYes", "GetGemsNo")),
            Hidden(Ui("CoinsVideo", "GetCoinsYes", "GetCoinsNo")),
            Hidden(Ui("Completed", "CompletedYes", "CompletedNo")),
            Hidden(Ui("Paused", "PausedGraphics", "PausedStartScreen")),
            Hidden(Ui("GraphicsGameObject", "GraphicsQualitySlider", "ShadowsDistanceSlider", "ShadowsToggle", "GraphicsExit")),
            Hidden(Ui("BuyVest", "BuyVestC", "BuyVestG", "BuyVestX")),
            Hidden(Ui("Loading")),
        });
        // Prefabs are wired like scene objects but are not returned, so only their copies made by
        // Instantiate ever run. They are reached through fields aliased to them, as PistolEnemy is
        // to "5".
        scene.Prefabs.AddRange(new[] { World("Sphere", typeof(Rigidbody)), World("Sphere (1)", typeof(Rigidbody)), World("Box"), Enemy("5") });
        scene.Wire();

        // The values the editor holds: each enemy's weapon and speed, and its full health bar.
        var enemies = scene.Roots.Concat(scene.Prefabs).Select(o => o.GetComponent<EnemyScript>()).Where(e => e != null).ToList();
        // The list holds roots first, then prefabs, in declaration order. Enemies "1" to "4" are
        // at indices 0 to 3, and the prefab "5" is at index 4.
        foreach (var enemy in enemies)
        {
            enemy.MoveSpeed = 5;
            // The first TextMesh found is on the HealthBar child, the only TextMesh an enemy has.
            enemy.GetComponentInChildren<TextMesh>().text = "_____";
            enemy.transform.position = new Vector3(50, -1, 0);
        }
        // With the order above, enemy "1" and the prefab "5" carry pistols, "2" the UZI, "3" the
        // G12 and "4" the M4.
        enemies[0].WithPistol = enemies[4].WithPistol = true;
        enemies[1].WithUZI = true;
        enemies[2].WithG12 = true;
        enemies[3].WithM4 = true;
        return scene.Roots;
    }

    // A weapon the player holds: its hand targets, the muzzle its bullets leave from and its flash.
    static GameObject Weapon(string name, string right, string left, string bulletPos, string flash)
    {
        // The flash comes last as the fourth child, after the right and left targets and the
        // muzzle, and it alone carries a ParticleSystem.
        return World(name, right, left, bulletPos, World(flash, typeof(ParticleSystem)));
    }

    // An enemy: the coin and the gem it drops are its children 2 and 3.
    static GameObject Enemy(string name)
    {
        return World(name, typeof(EnemyScript), typeof(Animator), typeof(Rigidbody), World("HealthBar", typeof(TextMesh)),
            World("ShootSound", typeof(AudioSource)), Hidden(World("Reward", typeof(Rigidbody))), Hidden(World("Gem", typeof(Rigidbody))),
            World("Pistol", "PistolR", "PistolL", "PistolBulletPos"), World("UZI", "UZR", "UZL", "UZIBulletPos"),
            World("G12", "G12R", "G12L", "G12BulletPos"), World("M4", "M4R", "M4L", "M4BulletPos"));
    }

    /// <summary>
    /// UI objects get a RectTransform in place of a plain Transform, and their string parts become
    /// UI children too.
    /// </summary>
    static GameObject Ui(string name, params object[] parts) => Make(name, true, parts);

    static GameObject World(string name, params object[] parts) => Make(name, false, parts);

    // parts: component types, child objects, or the names of plain children.
    static GameObject Make(string name, bool ui, object[] parts)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // A Type is added as a component and a GameObject is adopted as it is. A string becomes an
        // empty child made the same way as its parent, and any other kind of part fails the string
        // cast. Children are attached with worldPositionStays false, so their local position stays
        // at zero.
        foreach (var part in parts)
        {
            if (part is Type type)
            {
                go.AddComponent(type);
            }
            else
            {
                (part as GameObject ?? Make((string)part, ui, new object[0])).transform.SetParent(go.transform, false);
            }
        }
        return go;
    }

    /// <summary>
    /// Only this object is switched off. Its children keep activeSelf true but are inactive in the
    /// hierarchy until it is shown.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Collects one scene's roots and prefabs, then fills the public object fields of every script
    /// in them.
    /// </summary>
    sealed class Builder
    {
        public readonly List<GameObject> Roots = new List<GameObject>();
        public readonly List<GameObject> Prefabs = new List<GameObject>();
        readonly Dictionary<string, string> aliases;
        /// <summary>
        /// Placeholder assets keyed by name, so fields that resolve to the same name share one
        /// instance within this scene.
        /// </summary>
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public Builder(Dictionary<string, string> aliases)
        {
            this.aliases = aliases;
        }

        public void Wire()
        {
            // Every object is walked, inactive and prefab ones included. The list is taken before
            // any wiring, so scripts on objects that Resolve makes are not wired. Only
            // MonoBehaviours are wired; engine components such as Animator are not.
            var scripts = Roots.Concat(Prefabs).SelectMany(Tree).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
            {
                // Only public instance fields declared by the script's own class are wired; fields
                // inherited from a base script class keep their values.
                foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Only fields of a UnityEngine.Object type are wired. Numbers, strings and
                    // arrays, even arrays of GameObject, keep their defaults.
                    if (typeof(Object).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(script, Resolve(script, field));
                    }
                }
            }
        }

        Object Resolve(MonoBehaviour script, FieldInfo field)
        {
            // For example, a field E1 on a script with no "Script.E1" entry falls to the plain
            // entry and looks for the object "1".
            string name = aliases.GetValueOrDefault(script.GetType().Name + "." + field.Name) ?? aliases.GetValueOrDefault(field.Name) ?? field.Name;
            var type = field.FieldType;
            // Anything that is neither a GameObject nor a component, such as a Texture, AudioClip
            // or Material, is a blank asset made once per name.
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                if (!assets.ContainsKey(name))
                {
                    assets[name] = (Object)Activator.CreateInstance(type);
                    assets[name].name = name;
                }
                return assets[name];
            }
            // Climbs to the root of the script's own hierarchy so that it is searched before the
            // rest of the scene. A field named "UZI" on an enemy finds that enemy's own child, not
            // the one under the player's Gun, which comes earlier in Roots.
            var own = script.transform;
            while (own.parent != null)
            {
                own = own.parent;
            }
            // The search is depth first, parents before children, active or not. The first object
            // with the name wins, so with duplicate names the order of Roots decides.
            var go = new[] { own.gameObject }.Concat(Roots).Concat(Prefabs).SelectMany(Tree).FirstOrDefault(o => o.name == name);
            if (go == null)
            {
                // A missing object is made as a bare UI object at the top level. Adding it to
                // Roots lets a later field with the same name find it instead of making another.
                go = Ui(name);
                Roots.Add(go);
            }
            if (type == typeof(GameObject))
            {
                return go;
            }
            // A button with no Text in its active children gets a child "Text" labelled with the
            // button's name, so "show" has something readable to print.
            if (type == typeof(Button) && go.GetComponentInChildren<Text>() == null)
            {
                Ui("Text", typeof(Text)).transform.SetParent(go.transform, false);
                go.GetComponentInChildren<Text>().text = name;
            }
            // An existing component of the type or a subclass is reused; otherwise one is added.
            // For example, a Text field named "CoinsText" gives that plain child a Text.
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => Tree(root.transform.GetChild(i).gameObject)));
        }
    }
}
