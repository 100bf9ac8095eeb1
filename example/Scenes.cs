// The host's part: builds in code the objects that the game's scenes would hold, with the fields
// that the scenes would set, and runs frames.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    // The guns, by the names that the game's objects and saved keys use.
    public static readonly string[] Guns = { "Ak47", "Uzi", "G3", "Sniper", "Rpg", "Pistol" };

    /// <summary>
    /// Creates an object with the given name, under parent when one is given, and returns the one
    /// component of type T added to it. Callers reach the new object through that component's
    /// gameObject.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Creates an empty marker object at (x, y, z), set before any parenting, and returns it. The
    /// cover, fire, camera and enemy spots are all made this way.
    /// </summary>
    public static GameObject Spot(string name, float x, float y, float z, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Tags go and gives it a size × 2y × size box whose centre sits y above the origin, so the box
    /// spans from the origin up to 2y. For example, Box(player, "Player", 1, 1) gives a 1 × 2 × 1
    /// box from 0 to 2.
    /// </summary>
    public static BoxCollider Box(GameObject go, string tag, float y, float size)
    {
        go.tag = tag;
        var box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(0, y, 0);
        box.size = new Vector3(size, 2 * y, size);
        return box;
    }

    /// <summary>
    /// Advances the game by frames steps of 0.02 s each, so Run(150) covers 3 s of game time.
    /// </summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Host.Frame(0.02f);
    }

    public class Menu
    {
        public CheackRegister Register;
        public AudioVolume Volume;
        public AudioSource Music;
        public GameObject[] Panels;
        public ShowGunSelect GunSelect;
        public LoadLevel Levels;
    }

    // The main menu: registration, the name, the guns for a level and the level map's start.
    public static Menu BuildMenu()
    {
        // Four panel objects; only the first starts active.
        var m = new Menu { Panels = new GameObject[4] };
        for (int i = 0; i < m.Panels.Length; i++)
        {
            m.Panels[i] = new GameObject("Menu" + i);
            m.Panels[i].SetActive(i == 0);
        }
        m.Volume = Make<AudioVolume>("Volume");
        // The slider sits on the volume object itself, and that same object is handed to Register
        // as CheackA below.
        m.Volume.AudioSlider = m.Volume.gameObject.AddComponent<Slider>();
        m.Music = Make<AudioSource>("Music");
        m.Register = Make<CheackRegister>("Register");
        m.Register.NameSet = Make<Text>("NameSet");
        m.Register.AudioS = m.Music;
        m.Register.CheackA = m.Volume.gameObject;
        m.Register.Menu = m.Panels;
        // In Unity a disabled component gets no Start or Update calls; Program calls RegisterSet
        // on it directly.
        m.Register.enabled = false;
        m.GunSelect = Make<ShowGunSelect>("GunSelect");
        // Three parallel arrays with one slot per entry of Guns (six slots), so index i means the
        // same gun in each.
        m.GunSelect.UiSpriteGun = new Image[Guns.Length];
        m.GunSelect.Gun1 = new Image[Guns.Length];
        m.GunSelect.Gun2 = new Image[Guns.Length];
        for (int i = 0; i < Guns.Length; i++)
        {
            m.GunSelect.UiSpriteGun[i] = Make<Image>(Guns[i]);
            m.GunSelect.Gun1[i] = Make<Image>("Gun1" + Guns[i]);
            m.GunSelect.Gun2[i] = Make<Image>("Gun2" + Guns[i]);
        }
        m.GunSelect.UI = new[] { new GameObject("Icon0"), new GameObject("Icon1") };
        m.GunSelect.SetUI = Make<SetUILevel>("SetUILevel");
        m.Levels = Make<LoadLevel>("Levels");
        m.Levels.NumberLevelManage = 1;
        m.Levels.ImageHalo = Make<RectTransform>("Halo");
        m.Levels.LoadLevelMenu = new GameObject("Loading");
        return m;
    }

    public class Level
    {
        public GameObject Player;
        public Gun Gun;
        public NavMeshManagerPlayer Nav;
        public Health Health;
        public Grenade Grenade;
        public Animator Anim;
        public Camera Camera;
        public CameraManagers Cam;
        public TextTypingManage Intro;
        public FadeMap Fade;
        public FadeMap FadeEnd;
        public CreateEnemy Create;
        public Timer Timer;
        public GameObject Enemy;
        public GameObject Barrel;
        public GameObject Explosion;
    }

    // One level: the player walks in to the first cover spot, enemies walk from (1, 0, 20) to
    // their spots on the line x = 1 that the camera's centre ray follows.
    public static Level BuildLevel()
    {
        var l = new Level();
        l.Explosion = Host.Prefab(new GameObject("Explosion"));
        var ground = Spot("Ground", 0, -1, 0);
        // Makes a 100 × 1 × 100 floor box from y -1 up to y 0, so its top is the plane the
        // characters stand on.
        Box(ground, "Zamin", 0.5f, 100);

        l.Player = Spot("Player", 0, 0, -4);
        Box(l.Player, "Player", 1, 1);
        l.Player.AddComponent<AudioSource>();
        l.Player.AddComponent<CtrlCharacter>();
        l.Anim = l.Player.AddComponent<Animator>();
        var agent = l.Player.AddComponent<NavMeshAgent>();
        var rig = Spot("CameraRig", 1, 1.5f, -3);
        // The camera is a child of the rig and starts at the same spot, on the line x = 1.
        l.Camera = Spot("MainCamera", 1, 1.5f, -3, rig.transform).AddComponent<Camera>();
        l.Camera.tag = "MainCamera";
        l.Cam = l.Camera.gameObject.AddComponent<CameraManagers>();
        // The component is left disabled and its Speed stays at 0, so CameraManagers' Update does
        // not move the camera.
        l.Cam.enabled = false;
        var look = new GameObject[7];
        // Seven look-at spots on x = 1 at height 1.5: entries 1, 4 and 5 sit at z -2, and the rest
        // at z -3.
        for (int i = 0; i < look.Length; i++) look[i] = Spot("LookAt" + i, 1, 1.5f, i == 1 || i == 4 || i == 5 ? -2 : -3);
        l.Cam.MakanLookAt = look[0];

        // One rocket prefab without gravity and with a 0.3 cube collider. Every shot cloned from
        // it carries its ExplosionGun damage of 100 and the shared Explosion prefab.
        var rocket = Host.Prefab(Spot("Rocket", 0, 0, 0));
        rocket.AddComponent<Rigidbody>().useGravity = false;
        rocket.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        var blast = rocket.AddComponent<ExplosionGun>();
        blast.Explosion = l.Explosion;
        blast.GhodratTirHealth = 100;

        l.Gun = l.Player.AddComponent<Gun>();
        var g = l.Gun;
        g.GunBackUp = new GameObject[Guns.Length];
        g.ParticleMuzzle = new GameObject[Guns.Length];
        g.Reload = new ReloadGun[Guns.Length];
        g.AudioSet = new AudioClip[Guns.Length];
        g.Tir = new Rigidbody[Guns.Length];
        for (int i = 0; i < Guns.Length; i++)
        {
            g.GunBackUp[i] = Spot(Guns[i], 0, 1, 0, l.Player.transform);
            g.ParticleMuzzle[i] = Spot("Muzzle" + Guns[i], 0, 1, 0, l.Player.transform);
            g.Reload[i] = new ReloadGun { NumberTir = 30, NumberKheshab = 60 };
            g.AudioSet[i] = new AudioClip { name = Guns[i] };
            // Every gun's Tir is the same rocket Rigidbody, so all six guns fire the same
            // projectile.
            g.Tir[i] = rocket.GetComponent<Rigidbody>();
        }
        g.MakanFires = new GameObject[4];
        // Four fire points, all at (1, 1.5, -1) under the player, on the same x = 1 line as the
        // enemy spots.
        for (int i = 0; i < g.MakanFires.Length; i++) g.MakanFires[i] = Spot("MakanFire" + i, 1, 1.5f, -1, l.Player.transform);
        // Entry 0 is the rig that carries the camera; the other three sit on x = 1 at z -2, -3 and
        // -1.
        g.MakanCam = new[] { rig, Spot("CamZoom", 1, 1.5f, -2), Spot("CamNormal", 1, 1.5f, -3), Spot("CamSniper", 1, 1.5f, -1) };
        g.MakanLookAtCharacter = look;
        g.CameraLookAt = l.Cam;
        g.AnimPlayer = l.Anim;
        g.CamFOV = l.Camera;
        g.ZoomUI = new GameObject("ZoomUI");
        g.Particle = Host.Prefab(new GameObject("Particle"));
        g.ParticleHealth = Host.Prefab(new GameObject("ParticleHealth"));

        l.Nav = l.Player.AddComponent<NavMeshManagerPlayer>();
        l.Nav.PlayerAI = agent;
        l.Nav.AnimCharacter = l.Anim;
        l.Nav.Pos = new[] { Spot("Pos0", 0, 0, 0), Spot("Pos1", -6, 0, 0) };
        l.Nav.Target = l.Nav.Pos[0];
        // Nav holds the Gun twice, as FireStart and as Zoom, and Gun.Player points back at Nav
        // below, so the two are wired to each other.
        l.Nav.FireStart = g;
        l.Nav.Zoom = g;
        l.Nav.ManageCam = l.Cam;
        l.Nav.CameraLookAt = l.Cam;
        l.Nav.MakanLookAtCharacter = look;
        l.Nav.CamSet = l.Camera;
        l.Nav.ColliderSetCover = Make<BoxCollider>("Cover", l.Player.transform);
        // The cover collider is a disabled child of the player.
        l.Nav.ColliderSetCover.enabled = false;
        g.Player = l.Nav;

        l.Grenade = l.Player.AddComponent<Grenade>();
        l.Grenade.MakanGreande = Spot("MakanGreande", 1, 2, -4, l.Player.transform);
        // The grenade prefab is an empty spot with a Rigidbody. MakanGreande, the spot it starts
        // from, sits 2 units up on the player.
        l.Grenade.GrenadeObject = Host.Prefab(Spot("GrenadeObject", 0, 0, 0)).AddComponent<Rigidbody>();
        l.Grenade.MakanLookAtCharacter = look;
        l.Grenade.CameraLookAt = l.Cam;
        l.Grenade.Zoom = g;

        l.Timer = Make<Timer>("Timer");
        l.Timer.NumberScore = 4;
        l.Timer.ShowEndGame = new GameObject("EndGame");
        // The end-game panel starts hidden.
        l.Timer.ShowEndGame.SetActive(false);
        l.Timer.AnimPlay = new Animator[5];
        for (int i = 0; i < l.Timer.AnimPlay.Length; i++)
        {
            l.Timer.AnimPlay[i] = Make<Animator>("Star" + i);
            // Five star animators, all disabled at the start.
            l.Timer.AnimPlay[i].enabled = false;
        }

        l.Health = l.Player.AddComponent<Health>();
        l.Health.Olaviyat = Health.Side.Player;
        l.Health.AnimCharacter = l.Anim;
        l.Health.CameraLookAt = l.Cam;
        l.Health.DamageSet = l.Camera.gameObject.AddComponent<BleedBehavior>();
        // Health and Timer hold each other: the player's Health gets the Timer as SetEndGame, and
        // the Timer gets this Health back as HealthPlayer.
        l.Health.SetEndGame = l.Timer;
        l.Timer.HealthPlayer = l.Health;
        // The player starts inactive; the Fade object below holds a reference to it.
        l.Player.SetActive(false);

        l.Enemy = Spot("Enemy", 0, 0, 0);
        Box(l.Enemy, "EnemyCharacter", 1, 1);
        // The head box is built with height 0 and then resized to a 0.5 cube. Its spot sits 2.3
        // units up, above the 2-unit body box.
        Box(Spot("Head", 0, 2.3f, 0, l.Enemy.transform), "Head", 0, 0.5f).size = new Vector3(0.5f, 0.5f, 0.5f);
        l.Enemy.AddComponent<NavMeshAgent>().speed = 10;
        var enemyHealth = l.Enemy.AddComponent<Health>();
        enemyHealth.Olaviyat = Health.Side.Enemy;
        enemyHealth.AnimCharacter = l.Enemy.AddComponent<Animator>();
        var ai = l.Enemy.AddComponent<AiEnemy>();
        ai.MakanFire = Spot("MakanFire", 0, 1.5f, -1, l.Enemy.transform);
        // The finished enemy, with all its components, becomes the prefab that CreateEnemy clones.
        Host.Prefab(l.Enemy);
        // The enemy's shot is its own copy of the rocket, made a prefab with damage 10. Changing
        // the copy leaves the player's rocket at 100.
        ai.Tir = Object.Instantiate(rocket.GetComponent<Rigidbody>(), Vector3.zero, Quaternion.identity);
        Host.Prefab(ai.Tir.gameObject).GetComponent<ExplosionGun>().GhodratTirHealth = 10;
        ai.Tir.name = "TirEnemy";

        l.Create = Make<CreateEnemy>("CreateEnemy");
        l.Create.transform.position = new Vector3(1, 0, 20);
        // Two MakanEnemy spots mean two enemies in all, one per spot in order, both cloned from
        // the single Enemy template.
        l.Create.Enemy = new[] { l.Enemy };
        l.Create.MakanEnemy = new[] { Spot("MakanEnemy0", 1, 0, 12), Spot("MakanEnemy1", 1, 0, 7) };
        l.Create.NumberLevel = 1;
        l.Create.HealthPlayer = l.Health;
        l.Timer.SetNumbeEnemy = l.Create;

        // The barrel sits off the x = 1 line, with a 1 × 2 × 1 box.
        l.Barrel = Spot("Barrel", -3, 0, 10);
        Box(l.Barrel, "Boshke", 1, 1);
        var boshke = l.Barrel.AddComponent<Boshke>();
        boshke.Explosion = l.Explosion;
        boshke.enabled = false;

        l.Fade = Make<FadeMap>("Fade");
        l.Fade.FadeOrOutFade = l.Fade.gameObject.AddComponent<Image>();
        l.Fade.FadeOutFade = true;
        l.Fade.Speed = 1;
        l.Fade.Player = l.Player;
        l.Fade.Cam = l.Cam;
        l.Fade.CreateEnemy = l.Create.gameObject;
        l.FadeEnd = Make<FadeMap>("FadeEnd");
        l.FadeEnd.FadeOrOutFade = l.FadeEnd.gameObject.AddComponent<Image>();
        // The end fade starts fully transparent. CreateEnemy sends it OkStartScript when the level
        // ends, and it holds the Timer object.
        l.FadeEnd.FadeOrOutFade.color = new Color(0, 0, 0, 0);
        l.FadeEnd.Speed = 1;
        l.FadeEnd.TimerOkStart = l.Timer.gameObject;
        l.Create.FadeEndGame = l.FadeEnd.gameObject;

        l.Intro = Make<TextTypingManage>("Intro");
        l.Intro.TextsToShow = new Text[3];
        for (int i = 0; i < l.Intro.TextsToShow.Length; i++)
        {
            l.Intro.TextsToShow[i] = Make<Text>("IntroText" + i);
            // The intro texts start fully transparent (alpha 0).
            l.Intro.TextsToShow[i].color = new Color(1, 1, 1, 0);
        }
        l.Intro.NamePosition = new[] { "Harbour", "Factory" };
        l.Intro.TimeSet = new[] { "05:40", "23:10" };
        l.Intro.Speed = 2;
        // Names the Fade object and the OkStartScript message as what comes after the intro.
        l.Intro.TargetFinish = l.Fade.gameObject;
        l.Intro.VoidName = "OkStartScript";
        l.Intro.OkStart = true;
        return l;
    }
}
