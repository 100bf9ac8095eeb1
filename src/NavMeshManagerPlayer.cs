/*
 * Moves the player between fixed cover points with a NavMeshAgent and keeps the animator's
 * "Olaviyat" integer in step. Pos holds the points and NumberPos the current index. ChangePos
 * starts a move, and Update steers toward Target every frame and ends the move near it.
 * ChangeCover, Greande, Fire and EndFire switch animator states, and Fire and EndFire call into
 * the Gun component for firing and the muzzle effect. Health clears OkStartFire when the player is
 * hit.
 */
using UnityEngine;
using UnityEngine.AI;


public class NavMeshManagerPlayer : MonoBehaviour
{
    public NavMeshAgent PlayerAI;
    public GameObject Target;
    public Animator AnimCharacter;
    public GameObject[] Pos;
    public int NumberPos;
    public MoveState Olaviyat;
    public Gun FireStart;
    public int AnimNumber;
    public bool OkStartFire;

    public CameraManagers ManageCam;

    public GameObject[] MakanLookAtCharacter;

    public CameraManagers CameraLookAt;

    public Gun Zoom;

    public Camera CamSet;

    public int NumberPosSet;

    public BoxCollider ColliderSetCover;

    // Use this for initialization
    void Start()
    {
        AnimCharacter.SetInteger("Olaviyat", 1);
    }

    public bool OkIdle = true;

    public bool FireSet = true;

    // Update is called once per frame
    void Update()
    {
        Debug.Log(Vector3.Distance(transform.position, Target.transform.position));

        if (PlayerAI)
        {
            // The destination is refreshed every frame, so changing Target redirects the agent
            // straight away.
            PlayerAI.SetDestination(Target.transform.position);

            if (Vector3.Distance(transform.position, Target.transform.position) < 2)
            {

                // Within 2 units the camera speed rises by 10 per second up to 20, and the player
                // turns toward the target's rotation.
                ManageCam.Speed += 10 * Time.deltaTime;

                ManageCam.Speed = Mathf.Clamp(ManageCam.Speed, 0, 20);


                transform.rotation = Quaternion.Lerp(transform.rotation, Target.transform.rotation, Time.deltaTime * 2);

                // A move ends while the player is still between 1 and 2 units from the target.
                // Stopping the agent there and setting state Null lets ChangePos accept the next
                // move.
                if (Olaviyat == MoveState.ChangePos && Vector3.Distance(transform.position, Target.transform.position) > 1)
                {

                    ColliderSetCover.enabled = false;
                    OkIdle = true;

                    Olaviyat = MoveState.Null;
                    AnimNumber = 0;
                    AnimCharacter.SetInteger("Olaviyat", 0);
                    PlayerAI.isStopped = true;
                }
            }
        }
    }

    public void ChangePos(int NumberChange)
    {

        ColliderSetCover.enabled = true;
        NumberPosSet = NumberChange;

        // Requests made while a move is in progress are ignored, apart from the collider and
        // NumberPosSet set above.
        if (Olaviyat == MoveState.Null)
        {
            if (Zoom.OkZoom == true)
                Zoom.Zoom();

            CamSet.fieldOfView = 60;

            OkIdle = false;

            ManageCam.Speed = 2;

            Olaviyat = MoveState.ChangePos;

            NumberPos += NumberChange;

            // The walk animation plays only when the new index is in range. For example, with 3
            // points, index 0 plus 1 gives 1 and walks to Pos[1], while index 2 plus 1 gives 3,
            // which plays no animation and is clamped back to Pos[2].
            if (NumberPos > -1 && NumberPos < Pos.Length)
            {
                print("df");
                AnimNumber = 1;
                AnimCharacter.SetInteger("Olaviyat", 1);
            }


            NumberPos = Mathf.Clamp(NumberPos, 0, Pos.Length - 1);
            Target = Pos[NumberPos];

            print(Pos.Length);

            PlayerAI.ResetPath();
            PlayerAI.isStopped = false;
        }
    }

    public enum MoveState { ChangePos, Null };


    public void ChangeCover()
    {
        if (Zoom.OkZoom == true)
            Zoom.Zoom();

        OkIdle = false;

        // Toggles cover. From states 0, 3 or 5 it enters cover (2) and enables the cover collider;
        // from 2, 6 or 7 it returns to 0 and disables it. Any other state is left alone.
        if (AnimCharacter.GetInteger("Olaviyat") == 0 || AnimCharacter.GetInteger("Olaviyat") == 3 || AnimCharacter.GetInteger("Olaviyat") == 5)
        {
            ColliderSetCover.enabled = true;
            AnimCharacter.SetInteger("Olaviyat", 2);
            AnimNumber = 2;
        }
        else
            if (AnimCharacter.GetInteger("Olaviyat") == 2 || AnimCharacter.GetInteger("Olaviyat") == 7 || AnimCharacter.GetInteger("Olaviyat") == 6)
        {
            ColliderSetCover.enabled = false;
            AnimNumber = 0;
            AnimCharacter.SetInteger("Olaviyat", 0);

        }
    }


    public void Greande()
    {
        if (Zoom.OkZoom == true)
            Zoom.Zoom();

        // OkZoom is read again after Zoom() has run, and the look-at point is index 3 if it is
        // still true, otherwise index 2.
        if (Zoom.OkZoom == true)
        {
            CameraLookAt.MakanLookAt = MakanLookAtCharacter[3];
        }
        else
        {
            CameraLookAt.MakanLookAt = MakanLookAtCharacter[2];
        }

        GetComponent<BoxCollider>().enabled = false;

        OkIdle = false;
        AnimNumber = 0;
        AnimCharacter.SetInteger("Olaviyat", 3);
    }

    public void Fire()
    {
        FireStart.Timer = 1;

        OkIdle = false;

        // Firing starts only from cover (2) or idle (0). When FireSet is off, only the active
        // gun's muzzle effect is hidden.
        if (FireSet == true)
        {
            if (AnimCharacter.GetInteger("Olaviyat") == 2 || AnimCharacter.GetInteger("Olaviyat") == 0)
            {
                AnimNumber = 2;
                FireStart.Fire();
                AnimCharacter.SetInteger("Olaviyat", 4);
            }
        }
        else
        {
            Zoom.ParticleMuzzle[Zoom.GunNumberToReload[Zoom.NumberGun]].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only a firing state (4) is turned back into cover (2), but the muzzle effect is hidden in
    /// every case.
    /// </summary>
    public void EndFire()
    {
        OkIdle = false;

        if (AnimCharacter.GetInteger("Olaviyat") == 4)
        {
            FireStart.NoFire();
            AnimNumber = 2;
            AnimCharacter.SetInteger("Olaviyat", 2);
        }

        Zoom.ParticleMuzzle[Zoom.GunNumberToReload[Zoom.NumberGun]].gameObject.SetActive(false);
    }
}
