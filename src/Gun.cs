/*
 * Runs the player's weapons. It builds the list of carried guns from saved preferences, switches
 * between them, fires rays from the screen centre (or a physics projectile for the Rpg), and
 * tracks rounds and reserve for each gun. It also moves the camera for zoom and sets its look
 * targets. Start fills GunObject from GunBackUp and calls SwitchGun, which sets the fire interval,
 * magazine size, muzzle, projectile and animator layer weights for the chosen gun. Fire and NoFire
 * set OkFire, which Update reads every frame to shoot each time Timer passes EndTimer. When rounds
 * run out, Update calls AnimReloadGun, and ReloadGunManage later moves rounds from reserve into
 * the gun and sets OkStartReload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// One component holds all guns. Olaviyat decides which branch of Update, SwitchGun, Zoom and
/// ReloadGunManage runs, so only one gun's logic is active at a time.
/// </summary>
public class Gun : MonoBehaviour
{
    /// <summary>
    /// The names are matched against the GameObject names in GunObject through ToString, so a gun
    /// object must be named exactly Ak47, Uzi, G3, Sniper, Rpg or Pistol to be recognised. Null is
    /// never matched by the code here.
    /// </summary>
    public enum GunType { Ak47,Uzi,G3, Sniper,Rpg,Pistol, Null };
    /// <summary>
    /// The current gun type. It is first set in Start from GunObject[0], then reset by every
    /// SwitchGun call, and every per-frame branch in Update keys on it.
    /// </summary>
    public GunType Olaviyat;
    /// <summary>
    /// True while the fire input is held. Fire sets it. NoFire, SwitchGun, AnimReloadGun and the
    /// reload branch of Update clear it. In the both-empty case Update leaves it true, so that
    /// branch runs again every frame.
    /// </summary>
    public bool OkFire;
    /// <summary>
    /// Projectile prefab launched by the Rpg branch of Update. SwitchGun sets it from Tir on each
    /// switch, but only the Rpg branch instantiates it.
    /// </summary>
    public Rigidbody Feshang;//spawn barrel 

    /// <summary>
    /// SwitchGun sets it from MakanFires. The Rpg branch turns it toward PosRay before spawning, so
    /// the projectile's rotation and its push both follow the aim point.
    /// </summary>
    public GameObject MakanFire;//spawn barrel position 
    /// <summary>
    /// Seconds gathered since the last shot while firing. It is reset to 0 after each shot, so at
    /// most one shot fires per frame.
    /// </summary>
    public float Timer;
    /// <summary>
    /// Minimum gap between shots, set per gun by SwitchGun: 0.05 for Ak47, Sniper and Rpg, 0.08 for
    /// Uzi, 0.1 for G3 and 0.2 for Pistol. A shot fires only when Timer is strictly greater than
    /// it.
    /// </summary>
    public float EndTimer;
    /// <summary>
    /// Rounds and reserve for each gun. Update and ReloadGunManage use fixed slots (Ak47 0, Uzi 1,
    /// G3 2, Sniper 3, Rpg 4, Pistol 5). The empty checks and AnimReloadGun index it through
    /// GunNumberToReload[NumberGun] instead, the gun's position in GunBackUp.
    /// </summary>
    public ReloadGun[] Reload;
    /// <summary>
    /// Its integer parameter "Olaviyat" is both written and read here. AnimReloadGun and Zoom
    /// branch on its current value, and layers 1 and 2 get their weights from SwitchGun.
    /// </summary>
    public Animator AnimPlayer;
    /// <summary>
    /// SwitchGun and the ammo-out paths set its FireSet. Its AnimNumber is copied into the animator
    /// when both rounds and reserve reach zero. Each shot calls its Fire method.
    /// </summary>
    public NavMeshManagerPlayer Player;
    /// <summary>
    /// Element 0 is the camera anchor that Update moves each frame. Elements 1 and 3 are zoomed
    /// positions (3 only for Sniper), and element 2 is the unzoomed position.
    /// </summary>
    public GameObject[] MakanCam;
    /// <summary>
    /// Toggled only by Zoom. It is kept across gun switches, so SwitchGun reapplies the zoomed or
    /// unzoomed look target for the new gun.
    /// </summary>
    public bool OkZoom;
    /// <summary>
    /// Look targets handed to CameraLookAt.MakanLookAt. Index 0 is the common unzoomed target, 1, 4
    /// and 5 are zoomed targets depending on the gun, 6 is the Uzi unzoomed target, and 2 and 3 are
    /// used during a reload.
    /// </summary>
    public GameObject[] MakanLookAtCharacter;
    /// <summary>
    /// Its Speed is reset to 2 when a reload starts or ends. It then climbs by 10 per second while
    /// firing after a reload, clamped at 20, so it takes 1.8 seconds to go from 2 to 20.
    /// </summary>
    public CameraManagers CameraLookAt;
    /// <summary>
    /// Cleared by AnimReloadGun and set by ReloadGunManage. While true, firing ramps
    /// CameraLookAt.Speed upward.
    /// </summary>
    public bool OkStartReload;

    /// <summary>
    /// Index into GunObject of the gun in hand. Start sets it to -1 so that the increment in
    /// SwitchGun lands on 0 for the first gun.
    /// </summary>
    public int NumberGun;
    /// <summary>
    /// The guns carried into play, in GunBackUp order. Only the first NumberGunSet slots are
    /// filled, and SwitchGun skips null slots when hiding guns.
    /// </summary>
    public GameObject[] GunObject;
    /// <summary>
    /// Projectile prefabs in SwitchGun's order: Ak47 0, Uzi 1, G3 2, Sniper 3, Pistol 4, Rpg 5.
    /// This differs from the slot order of Reload, where Rpg is 4 and Pistol is 5.
    /// </summary>
    public Rigidbody[] Tir;
    /// <summary>
    /// Shown only while the Sniper is zoomed. SwitchGun hides it first and then shows it again if
    /// the new gun is a zoomed Sniper.
    /// </summary>
    public GameObject ZoomUI;
    /// <summary>
    /// Muzzle points picked by SwitchGun: Ak47, Sniper and Rpg use 0, Pistol 1, Uzi 2, G3 3.
    /// </summary>
    public GameObject[] MakanFires;
    /// <summary>
    /// Magazine size of the current gun, set by SwitchGun: 30 Ak47, 60 Uzi, 40 G3, 12 Pistol, 1
    /// Sniper and Rpg. AnimReloadGun starts a reload only when rounds are below it. ReloadGunManage
    /// repeats the same sizes as literals.
    /// </summary>
    public float NumberTirToReload;
    /// <summary>
    /// camera
    /// </summary>
    public Camera CamFOV;

    /// <summary>
    /// Every gun the player could carry. Start copies the selected ones into GunObject, and each
    /// one's index here is stored in GunNumberToReload.
    /// </summary>
    public GameObject[] GunBackUp;
    /// <summary>
    /// Count of guns actually selected. Start raises it once per match, and SwitchGun wraps
    /// NumberGun back to 0 once it passes NumberGunSet - 1.
    /// </summary>
    public int NumberGunSet;
    /// <summary>
    /// For each slot of GunObject, the matching index in GunBackUp. It picks the ParticleMuzzle
    /// entry and the Reload slot used by the empty checks.
    /// </summary>
    public int[] GunNumberToReload;
    /// <summary>
    /// particle
    /// </summary>
    public GameObject Particle;
    /// <summary>
    /// Spawned where a ray hits a collider tagged EnemyCharacter that has a Health component. Every
    /// other hit spawns Particle instead.
    /// </summary>
    public GameObject ParticleHealth;
    /// <summary>
    /// One muzzle effect per GunBackUp index. It is shown by Fire and hidden by NoFire, Zoom,
    /// SwitchGun, reloads and the out-of-ammo case.
    /// </summary>
    public GameObject[] ParticleMuzzle;
    /// <summary>
    /// sund
    /// </summary>
    public AudioClip[] AudioSet;
    /// <summary>
    /// Separate sound clock for Ak47, Uzi and G3, which play a clip at most every 0.15 seconds
    /// however fast they shoot. Sniper, Pistol and Rpg play once per shot instead.
    /// </summary>
    public float TimerAudioGun;
    /// <summary>
    /// Last world point hit by the Rpg aiming ray. When a ray misses, the previous value stays and
    /// the projectile is aimed there.
    /// </summary>
    public Vector3 PosRay;
    /// <summary>
    /// Builds GunObject from the saved selection, sets the starting gun type and equips the first
    /// gun. Both arrays are sized from the stored NumberGun value. Each GunBackUp entry whose
    /// stored "Select" + name string equals "SelectToGame" fills the next slot in order. For
    /// example, with three backups where only 0 and 2 are selected, GunObject holds backups 0 and
    /// 2, GunNumberToReload is {0, 2}, and NumberGunSet is 2.
    /// </summary>
    void Start()
    {
        /// <summary>
        /// سلاح هایی که انتخاب شده است
        /// </summary>
        GunObject = new GameObject[PlayerPrefs.GetInt("NumberGun")];
        GunNumberToReload = new int[PlayerPrefs.GetInt("NumberGun")];
        // Walks every backup in order, so carried guns keep their GunBackUp order. Slots past
        // NumberGunSet stay null.
        for (int i = 0; i < GunBackUp.Length; i++)
        {
            // The key is "Select" followed by the object's name. Only an exact match with
            // "SelectToGame" counts.
            if (PlayerPrefs.GetString("Select" + GunBackUp[i].name) == "SelectToGame")
            {
                // Stores the backup index before NumberGunSet is incremented, so slot and index
                // pairs line up.
                GunNumberToReload[NumberGunSet] = i;
                GunObject[NumberGunSet] = GunBackUp[i];
                NumberGunSet++;

            }
        }
        // These checks set the starting type from the first carried gun's name. If no name
        // matches, Olaviyat keeps its current value. SwitchGun then sets the type again anyway.
        if (GunObject[0].name == GunType.Ak47.ToString())
        {
            Olaviyat = GunType.Ak47;
        }
        if (GunObject[0].name == GunType.Uzi.ToString())
        {
            Olaviyat = GunType.Uzi;
        }
        if (GunObject[0].name == GunType.Sniper.ToString())
        {
            Olaviyat = GunType.Sniper;
        }
        if (GunObject[0].name == GunType.G3.ToString())
        {
            Olaviyat = GunType.G3;
        }
        if (GunObject[0].name == GunType.Rpg.ToString())
        {
            Olaviyat = GunType.Rpg;
        }
        if (GunObject[0].name == GunType.Pistol.ToString())
        {
            Olaviyat = GunType.Pistol;
        }
        // Must be -1 before SwitchGun, which increments first. Starting at 0 would equip the
        // second gun.
        NumberGun = -1;
          // Hides every gun but the first and applies its fire rate, magazine size, muzzle,
          // projectile and camera targets.
          SwitchGun();
    }

    // Update is called once per frame
    void Update()
    {
        // Each gun type has its own block. The blocks differ only in Reload slot, sound handling,
        // damage, and the zoom camera position for Sniper. The Rpg block launches a projectile
        // instead of doing ray damage.
        if (Olaviyat == GunType.Ak47)
        {
            if (OkFire == true)
            {
                // The ramp runs only after a finished reload has set OkStartReload. It stays
                // clamped between 0 and 20.
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // Ak47 rounds live in Reload slot 0. Once they reach 0, control moves to the
                // empty-magazine branch below.
                if (Reload[0].NumberTir > 0)
                {
                    TimerAudioGun += Time.deltaTime;
                    // Plays the firing clip at most about every 0.15 seconds, however short
                    // EndTimer is.
                    if (TimerAudioGun > 0.15f)
                    {
                        GetComponent<AudioSource>().clip = AudioSet[0];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        TimerAudioGun = 0;
                    }
                    Timer += Time.deltaTime;
                    // Fires when the gathered time is strictly greater than EndTimer, then resets
                    // it. At 60 frames per second with EndTimer 0.05, three frames give exactly
                    // 0.05 and the fourth fires, so about 15 shots per second.
                    if (Timer > EndTimer)
                    {
                        Player.Fire();
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        // The ray goes through the centre of the main camera's view and reaches at
                        // most 1000 units. Rounds are used up whether or not it hits.
                        RaycastHit hit;
                        // AnimReloadGun reads this collider's enabled state to choose the animator
                        // value when a reload starts.
                        GetComponent<BoxCollider>().enabled = true;
                        if (Physics.Raycast(ray, out hit, 1000))
                        {

                            // A hit on a "Boshke" tagged object enables that object's Boshke
                            // component.
                            if (hit.collider.tag == "Boshke")
                            {
                                hit.collider.gameObject.GetComponent<Boshke>().enabled = true;

                            }
                            // A "Head" hit sends 100 to the parent's HealthManage only if the
                            // parent has a Health component, and it raises the saved HeadShoot
                            // count by one. Because Head is not EnemyCharacter, the impact
                            // Particle is spawned as well.
                            if (hit.collider.tag == "Head" && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Health>())
                            {
                                hit.collider.gameObject.transform.parent.gameObject.SendMessage("HealthManage", 100);
                                PlayerPrefs.SetInt("HeadShoot", PlayerPrefs.GetInt("HeadShoot") + 1);
                            }
                            // Any tag other than EnemyCharacter gets the surface impact effect,
                            // turned so its up axis follows the hit normal.
                            if (hit.collider.tag != "EnemyCharacter")
                            {
                                Instantiate(Particle, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }
                            else
                            {
                                if (hit.collider.GetComponent<Health>())
                                {
                                    // Body damage for Ak47 is 8. The message goes to the
                                    // collider's own GameObject.
                                    hit.collider.GetComponent<Collider>().SendMessage("HealthManage", 8);
                                    Instantiate(ParticleHealth, hit.point, Quaternion.FromToRotation(-Vector3.left, hit.normal));
                                }

                            }

                        }
                        Reload[0].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    // Both rounds and reserve are empty, so the muzzle is hidden and the animator
                    // goes back to Player.AnimNumber. OkFire is left true, so this check repeats
                    // every frame while the input stays down. If reserve remains, a reload is
                    // started instead.
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }


            }
            // The camera anchor follows a zoomed or unzoomed position every frame, whether or not
            // the gun is firing.
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[1].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
        if (Olaviyat == GunType.Uzi)
        {
            if (OkFire == true)
            {
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // Uzi uses Reload slot 1, AudioSet 1 and body damage 4. Otherwise it follows the
                // same path as Ak47.
                if (Reload[1].NumberTir > 0)
                {
                    TimerAudioGun += Time.deltaTime;
                    if (TimerAudioGun > 0.15f)
                    {
                        GetComponent<AudioSource>().clip = AudioSet[1];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        TimerAudioGun = 0;
                    }
                    Timer += Time.deltaTime;
                    if (Timer > EndTimer)
                    {
                        Player.Fire();
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        RaycastHit hit;
                        GetComponent<BoxCollider>().enabled = true;
                        if (Physics.Raycast(ray, out hit, 1000))
                        {

                            if (hit.collider.tag == "Boshke")
                            {
                                hit.collider.gameObject.GetComponent<Boshke>().enabled = true;

                            }
                            if (hit.collider.tag == "Head" && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Health>())
                            {
                                hit.collider.gameObject.transform.parent.gameObject.SendMessage("HealthManage", 100);
                                PlayerPrefs.SetInt("HeadShoot", PlayerPrefs.GetInt("HeadShoot") + 1);
                            }
                            if (hit.collider.tag != "EnemyCharacter")
                            {
                                Instantiate(Particle, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }
                            else
                            {
                                if (hit.collider.GetComponent<Health>())
                                {
                                    // Body damage for Uzi is 4 per shot.
                                    hit.collider.GetComponent<Collider>().SendMessage("HealthManage", 4);
                                    Instantiate(ParticleHealth, hit.point, Quaternion.FromToRotation(-Vector3.left, hit.normal));
                                }

                            }

                        }
                        Reload[1].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }


            }
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[1].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
        if (Olaviyat == GunType.G3)
        {
            if (OkFire == true)
            {
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // G3 uses Reload slot 2, AudioSet 2 and body damage 10.
                if (Reload[2].NumberTir > 0)
                {
                    TimerAudioGun += Time.deltaTime;
                    if (TimerAudioGun > 0.15f)
                    {
                        GetComponent<AudioSource>().clip = AudioSet[2];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        TimerAudioGun = 0;
                    }
                    Timer += Time.deltaTime;
                    if (Timer > EndTimer)
                    {
                        Player.Fire();
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        RaycastHit hit;
                        GetComponent<BoxCollider>().enabled = true;
                        if (Physics.Raycast(ray, out hit, 1000))
                        {

                            if (hit.collider.tag == "Boshke")
                            {
                                hit.collider.gameObject.GetComponent<Boshke>().enabled = true;

                            }
                            if (hit.collider.tag == "Head" && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Health>())
                            {
                                hit.collider.gameObject.transform.parent.gameObject.SendMessage("HealthManage", 100);
                                PlayerPrefs.SetInt("HeadShoot", PlayerPrefs.GetInt("HeadShoot") + 1);
                            }
                            if (hit.collider.tag != "EnemyCharacter")
                            {
                                Instantiate(Particle, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }
                            else
                            {
                                if (hit.collider.GetComponent<Health>())
                                {
                                    // Body damage for G3 is 10 per shot.
                                    hit.collider.GetComponent<Collider>().SendMessage("HealthManage", 10);
                                    Instantiate(ParticleHealth, hit.point, Quaternion.FromToRotation(-Vector3.left, hit.normal));
                                }

                            }

                        }
                        Reload[2].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }


            }
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[1].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
        if (Olaviyat == GunType.Sniper)
        {
            if (OkFire == true)
            {
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // Sniper uses Reload slot 3. Its magazine holds 1, so each reload allows one shot.
                if (Reload[3].NumberTir > 0)
                {

                    Timer += Time.deltaTime;
                    if (Timer > EndTimer)
                    {
                        // Sniper and Pistol play their clip once for each shot fired, not on the
                        // 0.15-second audio clock.
                        GetComponent<AudioSource>().clip = AudioSet[3];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        Player.Fire();
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        RaycastHit hit;
                        GetComponent<BoxCollider>().enabled = true;
                        if (Physics.Raycast(ray, out hit, 1000))
                        {

                            if (hit.collider.tag == "Boshke")
                            {
                                hit.collider.gameObject.GetComponent<Boshke>().enabled = true;

                            }
                            if (hit.collider.tag == "Head" && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Health>())
                            {
                                hit.collider.gameObject.transform.parent.gameObject.SendMessage("HealthManage", 100);
                                PlayerPrefs.SetInt("HeadShoot", PlayerPrefs.GetInt("HeadShoot") + 1);
                            }
                            if (hit.collider.tag != "EnemyCharacter")
                            {
                                Instantiate(Particle, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }
                            else
                            {
                                if (hit.collider.GetComponent<Health>())
                                {
                                    // A Sniper body hit sends 100, the same amount as a head hit.
                                    hit.collider.GetComponent<Collider>().SendMessage("HealthManage", 100);
                                    Instantiate(ParticleHealth, hit.point, Quaternion.FromToRotation(-Vector3.left, hit.normal));
                                }

                            }

                        }
                        Reload[3].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }


            }
            // Only the Sniper moves to MakanCam[3] when zoomed. The other guns use MakanCam[1].
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[3].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
        if (Olaviyat == GunType.Pistol)
        {
            if (OkFire == true)
            {
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // Pistol uses Reload slot 5 and AudioSet 4, with body damage 5.
                if (Reload[5].NumberTir > 0)
                {

                    Timer += Time.deltaTime;
                    if (Timer > EndTimer)
                    {
                        GetComponent<AudioSource>().clip = AudioSet[4];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        Player.Fire();
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        RaycastHit hit;
                        GetComponent<BoxCollider>().enabled = true;
                        if (Physics.Raycast(ray, out hit, 1000))
                        {

                            if (hit.collider.tag == "Boshke")
                            {
                                hit.collider.gameObject.GetComponent<Boshke>().enabled = true;

                            }
                            if (hit.collider.tag == "Head" && hit.collider.gameObject.transform.parent.gameObject.GetComponent<Health>())
                            {
                                hit.collider.gameObject.transform.parent.gameObject.SendMessage("HealthManage", 100);
                                PlayerPrefs.SetInt("HeadShoot", PlayerPrefs.GetInt("HeadShoot") + 1);
                            }
                            if (hit.collider.tag != "EnemyCharacter")
                            {
                                Instantiate(Particle, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }
                            else
                            {
                                if (hit.collider.GetComponent<Health>())
                                {
                                    // Body damage for Pistol is 5 per shot.
                                    hit.collider.GetComponent<Collider>().SendMessage("HealthManage", 5);
                                    Instantiate(ParticleHealth, hit.point, Quaternion.FromToRotation(-Vector3.left, hit.normal));
                                }

                            }

                        }
                        Reload[5].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }


            }
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[1].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
        if (Olaviyat == GunType.Rpg)
        {
            if (OkFire == true)
            {
                if (OkStartReload == true)
                {
                    CameraLookAt.Speed += 10 * Time.deltaTime;
                    CameraLookAt.Speed = Mathf.Clamp(CameraLookAt.Speed, 0, 20);
                }
                // Rpg uses Reload slot 4 and AudioSet 5. It deals no damage itself. The spawned
                // projectile's ExplosionGun is told to target the enemy side.
                if (Reload[4].NumberTir > 0)
                {
                    Timer += Time.deltaTime;
                    if (Timer > EndTimer)
                    {
                        ///<summary> 
                        /// 
                        /// مکان گلوله چست می شود 
                        /// </summary>
                        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
                        RaycastHit hit;
                        // Records only where the centre ray hits. On a miss, PosRay keeps its
                        // previous point and the rocket is still aimed there.
                        if (Physics.Raycast(ray, out hit, 1000))
                        {
                            PosRay = hit.point;
                        }
                        ///<summary> 
                        /// 
                        /// گلوله از مرکز مکان نما پرتاب خواهد شد تهیه ما اصابت لیزر پخش میشود 
                        /// </summary>

                        GetComponent<BoxCollider>().enabled = true;
                        GetComponent<AudioSource>().clip = AudioSet[5];
                        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
                        Player.Fire();
                        // Turning the muzzle first means both the spawn rotation and the forward
                        // push point at the aim point.
                        MakanFire.transform.LookAt(PosRay);
                        Rigidbody clone = Instantiate(Feshang, MakanFire.transform.position, MakanFire.transform.rotation);
                        clone.GetComponent<ExplosionGun>().Olaviyat = ExplosionGun.TargetSide.Enemy;
                        // The push is 150000 times the fixed timestep. With the default fixed
                        // timestep of 0.02, that is a force of 3000 applied once at the muzzle
                        // position.
                        clone.AddForceAtPosition(MakanFire.transform.forward * 150000 * Time.fixedDeltaTime, MakanFire.transform.position);
                        Reload[4].NumberTir--;
                        Timer = 0;
                    }
                }
                else
                {
                    if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
                    {
                        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
                        Player.FireSet = false;
                        AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

                    }
                    else
                    {
                        OkFire = false;
                        AnimReloadGun();

                    }
                }

            }
            if (OkZoom == true)
            {
                MakanCam[0].transform.position = MakanCam[1].transform.position;
            }
            else
            {
                MakanCam[0].transform.position = MakanCam[2].transform.position;
            }
        }
    }
    //آپدیت 


    ///<summary>
    ///
    ///عوض کردن اسلحه 
    /// </summary>
    public void SwitchGun()
    {
        // Called by Start and again for each switch. It cancels firing and resets the field of
        // view to 60 and the zoom overlay before the new gun's settings are applied.
        OkFire = false;
        Player.FireSet = true;
        CamFOV.fieldOfView = 60f;
        ZoomUI.gameObject.SetActive(false);
        // Moves to the next carried gun and wraps. With NumberGunSet 2, the index goes 0, 1, 0,
        // and so on.
        NumberGun++;
        if (NumberGun > NumberGunSet - 1)
        {
            NumberGun = 0;
        }
        // Hides all carried guns first, skipping null slots, then shows only the chosen one.
        for (int i = 0; i < GunObject.Length; i++)
        {
            if (GunObject[i])
            {
                GunObject[i].gameObject.SetActive(false);
            }
        }
        GunObject[NumberGun].gameObject.SetActive(true);
        // The chosen GameObject's name selects the settings. A name that matches no type leaves
        // the previous gun's values in place.
        if (GunObject[NumberGun].name == GunType.Ak47.ToString())
        {
            NumberTirToReload = 30;
            MakanFire = MakanFires[0];

            Feshang = Tir[0];
            // Ak47, G3, Sniper and Rpg set animator layer 1 to full weight and layer 2 to zero.
            // Uzi and Pistol do the reverse.
            AnimPlayer.SetLayerWeight(1, 1);
            AnimPlayer.SetLayerWeight(2, 0);
            Olaviyat = GunType.Ak47;
            EndTimer = 0.05f;
        }
        if (GunObject[NumberGun].name == GunType.Uzi.ToString())
        {
            NumberTirToReload = 60;
            MakanFire = MakanFires[2];

            Feshang =  Tir[1];
            AnimPlayer.SetLayerWeight(1, 0);
            AnimPlayer.SetLayerWeight(2, 1);
            Olaviyat = GunType.Uzi;
            EndTimer = 0.08f;
        }
        if (GunObject[NumberGun].name == GunType.G3.ToString())
        {
            NumberTirToReload = 40;
            MakanFire = MakanFires[3];

            Feshang = Tir[2];
            AnimPlayer.SetLayerWeight(1, 1);
            AnimPlayer.SetLayerWeight(2, 0);
            Olaviyat = GunType.G3;
            EndTimer = 0.1f;
        }
        if (GunObject[NumberGun].name == GunType.Sniper.ToString())
        {
            NumberTirToReload = 1;
            MakanFire = MakanFires[0];
            // This Sniper-only step restores the 30-degree view when zoom is still on after
            // switching. Every other gun stays at the 60 set above.
            if (OkZoom == true)
            {
                ZoomUI.gameObject.SetActive(true);
                CamFOV.fieldOfView = 30f;
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[4];
            }
            else
            {

                CamFOV.fieldOfView = 60f;
                ZoomUI.gameObject.SetActive(false);
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }

            Feshang =  Tir[3];
            AnimPlayer.SetLayerWeight(1, 1);
            AnimPlayer.SetLayerWeight(2, 0);
            Olaviyat = GunType.Sniper;
            EndTimer = 0.05f;
        }
        if (GunObject[NumberGun].name == GunType.Pistol.ToString())
        {
            NumberTirToReload = 12;
            MakanFire = MakanFires[1];

            Feshang = Tir[4];
            AnimPlayer.SetLayerWeight(1, 0);
            AnimPlayer.SetLayerWeight(2, 1);
            Olaviyat = GunType.Pistol;
            EndTimer = 0.2f;
        }
        if (GunObject[NumberGun].name == GunType.Rpg.ToString())
        {
            NumberTirToReload = 1;
            MakanFire = MakanFires[0];

            Feshang = Tir[5];
            AnimPlayer.SetLayerWeight(1, 1);
            AnimPlayer.SetLayerWeight(2, 0);
            Olaviyat = GunType.Rpg;
            EndTimer = 0.05f;
        }
        // Restores the camera look target for the new gun from the zoom flag carried over from the
        // previous gun. It picks the same targets as Zoom.
        if (Olaviyat == GunType.Sniper)
        {
            if (OkZoom == true)
            {
                ZoomUI.gameObject.SetActive(true);
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[4];
            }
            else
            {
                ZoomUI.gameObject.SetActive(false);
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
        }
        if (Olaviyat == GunType.Uzi)
        {
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[5];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[6];
            }
        }
        if (Olaviyat == GunType.Ak47)
        {
            if (OkZoom == true)
            {
                Debug.Log("df");
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
        }
        if (Olaviyat == GunType.G3)
        {
            if (OkZoom == true)
            {
                Debug.Log("df");
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
        }
        if (Olaviyat == GunType.Pistol)
        {
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[5];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
        }
        if (Olaviyat == GunType.Rpg)
        {
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
        }
            // Hides the new gun's muzzle effect so it only shows again after Fire.
            ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
    }

    /// <summary>
    /// آتش زدن 
    /// </summary>
    public void Fire()
    {
        // Shows the muzzle for the gun in hand. The actual shots happen in Update while this flag
        // stays true.
        OkFire = true;
        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(true);

    }

    /// <summary>
    /// Stops firing and hides the muzzle. It does not reset Timer, so time gathered toward the next
    /// shot carries over.
    /// </summary>
    public void NoFire()
    {
        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
        Debug.Log("sd");
        OkFire = false;
    }
    ///<summary>
    ///
    ///زوم گلوله چست 
    /// </summary>
    public void Zoom()
    {
        // Zoom toggles only when the animator's "Olaviyat" value is not 1 and Player.AnimNumber is
        // not 0. Otherwise only the muzzle is hidden.
        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
        if (AnimPlayer.GetInteger("Olaviyat") != 1 && Player.AnimNumber != 0)
        {
            // The field of view is reset first. Only the Sniper branch then narrows it to 30 when
            // zooming in.
            CamFOV.fieldOfView = 60f;
            OkZoom = !OkZoom;
            if (Olaviyat == GunType.Sniper)
            {
                if (OkZoom == true)
                {
                    CamFOV.fieldOfView = 30f;
                    ZoomUI.gameObject.SetActive(true);
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[4];
                }
                else
                {
                    CamFOV.fieldOfView = 60f;
                    ZoomUI.gameObject.SetActive(false);
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
                }
            }
            // Uzi and Pistol use look target 5 when zoomed. When not zoomed, Uzi uses 6 and Pistol
            // uses 0.
            if (Olaviyat == GunType.Uzi)
            {
                if (OkZoom == true)
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[5];
                }
                else
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[6];
                }
            }
            if (Olaviyat == GunType.Ak47)
            {
                if (OkZoom == true)
                {
                    Debug.Log("df");
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
                }
                else
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
                }
            }
            if (Olaviyat == GunType.G3)
            {
                if (OkZoom == true)
                {
                    Debug.Log("df");
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
                }
                else
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
                }
            }
            if (Olaviyat == GunType.Pistol)
            {
                if (OkZoom == true)
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[5];
                }
                else
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
                }
            }
            if (Olaviyat == GunType.Rpg)
            {
                if (OkZoom == true)
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
                }
                else
                {
                    CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
                }
            }
        }
    }

    ///<summary>
    ///
    ///دکمه تیر خالی شدن
    /// </summary>
    public void AnimReloadGun()
    {
        // Stops firing and resets the ramp, so CameraLookAt.Speed starts at 2 again after the
        // reload.
        OkFire = false;
        OkStartReload = false;
        CameraLookAt.Speed = 2;
        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
        // A reload starts only when the magazine is below the current gun's size and reserve is
        // above 0. For example, an Ak47 with 30 rounds and 50 reserve does nothing past the resets
        // above.
        if (Reload[GunNumberToReload[NumberGun]].NumberTir < NumberTirToReload && Reload[GunNumberToReload[NumberGun]].NumberKheshab > 0)
        {
            Debug.Log("df");
            // The reload look target depends on zoom: 3 when zoomed, 2 when not.
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[3];
            }
            else
            {

                CameraLookAt.MakanLookAt = MakanLookAtCharacter[2];
            }
            // The animator value depends on the BoxCollider state. When disabled, it sets 8. When
            // enabled, it sets 7 only if the current value is 4 or 2, and otherwise leaves it
            // unchanged.
            if (GetComponent<BoxCollider>().enabled == false)
            {
                AnimPlayer.SetInteger("Olaviyat", 8);
            }
            else
            {
                if (AnimPlayer.GetInteger("Olaviyat") == 4)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    AnimPlayer.SetInteger("Olaviyat", 7);
                }
                if (AnimPlayer.GetInteger("Olaviyat") == 2)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    AnimPlayer.SetInteger("Olaviyat", 7);
                }
            }


        }
        else
        {
            
            // When both rounds and reserve are 0, firing is disabled on Player and the animator
            // returns to Player.AnimNumber. Any other case, such as a full magazine, changes
            // nothing further.
            if (Reload[GunNumberToReload[NumberGun]].NumberTir == 0 && Reload[GunNumberToReload[NumberGun]].NumberKheshab == 0)
            {
                Player.FireSet = false;
                AnimPlayer.SetInteger("Olaviyat", Player.AnimNumber);

            }
        }
    }

    /// <summary>
    /// کم شدن تیر و موجودی آنها
    /// </summary>
    public void ReloadGunManage()
    {
        // Refills the magazine of the current gun from reserve, then sets OkStartReload so the
        // camera speed ramp runs on the next burst.
        ParticleMuzzle[GunNumberToReload[NumberGun]].gameObject.SetActive(false);
        // Sets Player.FireSet back to true after the reload.
        Player.FireSet = true;
        if (Olaviyat == GunType.Ak47)
        {
            CameraLookAt.Speed = 2;
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
            // With at least a full magazine in reserve, the gun is filled to 30 and reserve pays
            // only what was missing. For example, 12 rounds and 50 reserve become 30 and 32.
            if (Reload[0].NumberKheshab >= 30)
            {
                
                Reload[0].NumberKheshab -= (30-Reload[0].NumberTir);
                Reload[0].NumberTir = 30;
            }
            else
            {
                // With less than 30 in reserve, the code checks whether the gap is larger than the
                // reserve. For example, 12 rounds and 10 reserve give a gap of 18, so rounds
                // become 22 and reserve becomes 0. With 20 reserve instead, reserve becomes 2 and
                // rounds become 30.
                if (30 - Reload[0].NumberTir > Reload[0].NumberKheshab)
                {
                    Reload[0].NumberTir += Reload[0].NumberKheshab;
                    Reload[0].NumberKheshab = 0;
                }
                else {
                    Reload[0].NumberKheshab -= (30 - Reload[0].NumberTir);
                    Reload[0].NumberTir = 30;
                }
                
            }
            OkStartReload = true;
        }
        if (Olaviyat == GunType.Uzi)
        {
            CameraLookAt.Speed = 2;
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[5];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[6];
            }
            // Same refill for Uzi with a 60-round magazine in slot 1. For example, 0 rounds and 45
            // reserve give a gap of 60, which is more than 45, so the result is 45 rounds and 0
            // reserve.
            if (Reload[1].NumberKheshab >= 60)
            {

                Reload[1].NumberKheshab -= (60 - Reload[1].NumberTir);
                Reload[1].NumberTir = 60;
            }
            else
            {
                if (60 - Reload[1].NumberTir > Reload[1].NumberKheshab)
                {
                    Reload[1].NumberTir += Reload[1].NumberKheshab;
                    Reload[1].NumberKheshab = 0;
                }
                else
                {
                    Reload[1].NumberKheshab -= (60 - Reload[1].NumberTir);
                    Reload[1].NumberTir = 60;
                }

            }
            OkStartReload = true;
        }
        if (Olaviyat == GunType.G3)
        {
            CameraLookAt.Speed = 2;
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
            // Same refill for G3 with a 40-round magazine in slot 2. For example, 25 rounds and
            // 100 reserve become 40 rounds and 85 reserve.
            if (Reload[2].NumberKheshab >= 40)
            {

                Reload[2].NumberKheshab -= (40 - Reload[2].NumberTir);
                Reload[2].NumberTir = 40;
            }
            else
            {
                if (40 - Reload[2].NumberTir > Reload[2].NumberKheshab)
                {
                    Reload[2].NumberTir += Reload[2].NumberKheshab;
                    Reload[2].NumberKheshab = 0;
                }
                else
                {
                    Reload[2].NumberKheshab -= (40 - Reload[2].NumberTir);
                    Reload[2].NumberTir = 40;
                }

            }
            OkStartReload = true;
        }
        if (Olaviyat == GunType.Sniper)
        {
            CameraLookAt.Speed = 2;
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[4];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
            // The Sniper magazine holds 1. With any reserve, an empty rifle takes 1 from reserve.
            // A rifle already holding its round takes nothing.
            if (Reload[3].NumberKheshab >= 1)
            {

                Reload[3].NumberKheshab -= (1 - Reload[3].NumberTir);
                Reload[3].NumberTir = 1;
            }
            else
            {
                // This branch runs only when reserve is below 1. An empty rifle then adds the 0
                // left in reserve.
                if (1 - Reload[3].NumberTir > Reload[3].NumberKheshab)
                {
                    Reload[3].NumberTir += Reload[3].NumberKheshab;
                    Reload[3].NumberKheshab = 0;
                }
                else
                {
                    Reload[3].NumberKheshab -= (1 - Reload[3].NumberTir);
                    Reload[3].NumberTir = 1;
                }

            }
            OkStartReload = true;
        }
        if (Olaviyat == GunType.Pistol)
        {
            CameraLookAt.Speed = 2;
            // While the Pistol is zoomed, this refill sets look target 1. Zoom and SwitchGun use 5
            // for a zoomed Pistol.
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
            // Same refill for Pistol with a 12-round magazine in Reload slot 5. For example, 4
            // rounds and 6 reserve give a gap of 8, which is more than 6, so the result is 10
            // rounds and 0 reserve.
            if (Reload[5].NumberKheshab >= 12)
            {

                Reload[5].NumberKheshab -= (12 - Reload[5].NumberTir);
                Reload[5].NumberTir = 12;
            }
            else
            {
                if (12 - Reload[5].NumberTir > Reload[5].NumberKheshab)
                {
                    Reload[5].NumberTir += Reload[5].NumberKheshab;
                    Reload[5].NumberKheshab = 0;
                }
                else
                {
                    Reload[5].NumberKheshab -= (12 - Reload[5].NumberTir);
                    Reload[5].NumberTir = 12;
                }

            }
            OkStartReload = true;
        }
        if (Olaviyat == GunType.Rpg)
        {
            CameraLookAt.Speed = 2;
            if (OkZoom == true)
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[1];
            }
            else
            {
                CameraLookAt.MakanLookAt = MakanLookAtCharacter[0];
            }
            // The Rpg refill matches the Sniper's: magazine of 1, Reload slot 4, taking one round
            // from reserve when empty.
            if (Reload[4].NumberKheshab >= 1)
            {

                Reload[4].NumberKheshab -= (1 - Reload[4].NumberTir);
                Reload[4].NumberTir = 1;
            }
            else
            {
                if (1 - Reload[4].NumberTir > Reload[4].NumberKheshab)
                {
                    Reload[4].NumberTir += Reload[4].NumberKheshab;
                    Reload[4].NumberKheshab = 0;
                }
                else
                {
                    Reload[4].NumberKheshab -= (1 - Reload[4].NumberTir);
                    Reload[4].NumberTir = 1;
                }

            }
            // Setting OkStartReload here lets Update ramp CameraLookAt.Speed from 2 toward 20 on
            // the next shots.
            OkStartReload = true;
        }
    }

}
