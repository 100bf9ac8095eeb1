/*
 * Walks an enemy with its NavMeshAgent to the Target spot. Once it is within 0.5 units of that
 * spot, it fires a copy of Tir from MakanFire at the player each time Timer passes EndTimer
 * seconds. Start needs an object tagged "Player" and a Target that is already set; CreateEnemy
 * sets Target right after cloning, before Start runs. If an interval ends while OkStartFire is
 * false, the agent is sent on again, and fire is re-armed only if the spot was already reached.
 */
using UnityEngine;
using UnityEngine.AI;

public class AiEnemy : MonoBehaviour
{
    public GameObject Target;

    public GameObject Player;

    public Rigidbody Tir;

    public GameObject MakanFire;

    public float GhodratPartab = 50000;

    public float Timer;

    public float EndTimer = 1;

    public int AnimNumber;

    public bool OkStartFire;

    void Start()
    {
        Player = GameObject.FindWithTag("Player");
        AnimNumber = 1;
        GetComponent<NavMeshAgent>().SetDestination(Target.transform.position);
    }

    void Update()
    {
        if (AnimNumber == 1 && Vector3.Distance(transform.position, Target.transform.position) < 0.5f)
        {
            AnimNumber = 0;
            OkStartFire = true;
        }

        Timer += Time.deltaTime;

        if (Timer > EndTimer)
        {
            Timer = 0;

            if (OkStartFire)
            {
                // Aims at the player's body, a unit above its feet.
                MakanFire.transform.LookAt(Player.transform.position + Vector3.up);
                Rigidbody clone = Instantiate(Tir, MakanFire.transform.position, MakanFire.transform.rotation);
                clone.GetComponent<ExplosionGun>().Olaviyat = ExplosionGun.TargetSide.Player;
                // With a fixedDeltaTime of 0.02, the 50000 of GhodratPartab gives a push of 1000
                // along the aim.
                clone.AddForceAtPosition(MakanFire.transform.forward * GhodratPartab * Time.fixedDeltaTime, MakanFire.transform.position);
            }
            else
            {
                // A hit (Health) stops the enemy and its fire until the next interval.
                GetComponent<NavMeshAgent>().isStopped = false;
                OkStartFire = AnimNumber == 0;
            }
        }
    }
}
