/*
 * Tracks health for either an enemy or the player, chosen by Olaviyat. HealthManage subtracts
 * damage and drives the animator through its "Olaviyat" integer. An enemy is stopped and, once
 * health drops below 1, counted, untagged and stripped of its AI. The player gets a red-overlay
 * alpha raised and, at death, end-of-game state set on Timer. Update finishes enemy deaths and
 * fades the player's damage overlay four seconds after the last hit. Both deaths notify the
 * "CreateEnemy" object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;


/// <summary>
/// Serializable so its integer fields can be edited and saved in the inspector.
/// </summary>
[System.Serializable]
public class ReloadGun
{
    public int NumberTir;

    public int NumberKheshab;

    public int AData;

    public int BDAta;
}

public class Health : MonoBehaviour
{
    public Animator AnimCharacter;
    public Side Olaviyat;

    public BleedBehavior DamageSet;

    public bool OkStartDamage;

    public float Counter;

    public CameraManagers CameraLookAt;

    public Timer SetEndGame;

    public AudioSource AudioHelath;
    public float HealthNumber = 100;

    public bool StartShotAnim = true;

    public bool StartShotSeaAnim = true;

    public void HealthManage(float InResNumberTirGhodrat)
    {
        // Damage is subtracted before any branch runs, so health keeps falling even when the enemy
        // branch below is skipped.
        HealthNumber -= InResNumberTirGhodrat;

        //Enemy
        if (Olaviyat == Side.Enemy && OkStart == true)
        {

            GetComponent<NavMeshAgent>().isStopped = true;


            // The animator state is picked from the AI's current animation number: 0 and 3 map to
            // 4, and 1 maps to 5.
            if (GetComponent<AiEnemy>().AnimNumber == 0)
                AnimCharacter.SetInteger("Olaviyat", 4);

            GetComponent<AiEnemy>().OkStartFire = false;

            if (GetComponent<AiEnemy>().AnimNumber == 1)
                AnimCharacter.SetInteger("Olaviyat", 5);

            if (GetComponent<AiEnemy>().AnimNumber == 3)
                AnimCharacter.SetInteger("Olaviyat", 4);


            if (HealthNumber < 1)
            {
                // Keeps a running total of killed enemies across sessions.
                PlayerPrefs.SetInt("EnemyDead", PlayerPrefs.GetInt("EnemyDead") + 1);
                tag = "Untagged";
                GameObject.Find("CreateEnemy").SendMessage("OkStartScript");
                AnimCharacter.SetInteger("Olaviyat", 7);
                Destroy(GetComponent<AiEnemy>());
                // Clearing OkStart makes later hits skip this whole enemy branch.
                OkStart = false;
                AnimCharacter.SetInteger("Olaviyat", 7);

            }
        }


        //Player
        if (Olaviyat == Side.Player)
        {

            // Two lookups find the active gun's muzzle particle: NumberGun indexes
            // GunNumberToReload, which in turn indexes ParticleMuzzle.
            GetComponent<Gun>().ParticleMuzzle[GetComponent<Gun>().GunNumberToReload[GetComponent<Gun>().NumberGun]].gameObject.SetActive(false);

            CameraLookAt.Speed = 2;
            // The increase scales with the current frame time, e.g. 3 × 0.0167 ≈ 0.05 at 60 fps,
            // and is then capped at 0.47.
            DamageSet.minAlpha += 3 * Time.deltaTime;

            OkStartDamage = true;

            // Resetting the counter on every hit restarts the four-second wait before the overlay
            // fades.
            Counter = 0;

            DamageSet.minAlpha = Mathf.Clamp(DamageSet.minAlpha, 0, 0.47f);

            GetComponent<NavMeshManagerPlayer>().OkStartFire = false;

            if (HealthNumber < 1)
            {
                AnimCharacter.SetLayerWeight(1, 0);
                AnimCharacter.SetLayerWeight(2, 0);
                AnimCharacter.SetLayerWeight(3, 1);
                AnimCharacter.SetInteger("Olaviyat", 10);

                if (SetEndGame)
                {
                    // Zeroing NumberScore means Timer's star animation, which needs a score above
                    // 0, will not play.
                    SetEndGame.NumberScore = 0;
                    SetEndGame.TimerSet = 0;
                    GetComponent<CtrlCharacter>().enabled = false;
                    GetComponent<Gun>().enabled = false;
                }
                GameObject.Find("CreateEnemy").SendMessage("OkStartScript");
            }
        }
    }


    public bool OkStart = true;

    /// <summary>
    /// Once an enemy's health is below 1, this removes the Health component itself, so this Update
    /// does not run again.
    /// </summary>
    void Update()
    {
        if (Olaviyat == Side.Enemy && HealthNumber < 1)
        {
            if (AnimCharacter.GetInteger("Olaviyat") != 7)
            {
                AnimCharacter.SetInteger("Olaviyat", 7);
                Destroy(GetComponent<Health>());
            }
            else
            {
                AnimCharacter.SetInteger("Olaviyat", 7);
                Destroy(GetComponent<Health>());
            }
        }

        if (OkStartDamage == true)
        {
            Counter += Time.deltaTime;

            // After 4 seconds without a hit the alpha drops by 1 per second. From the 0.47 cap
            // that takes about half a second, after which the flags reset.
            if (Counter > 4)
            {
                DamageSet.minAlpha -= Time.deltaTime;

                DamageSet.minAlpha = Mathf.Clamp(DamageSet.minAlpha, 0, 0.47f);

                if (DamageSet.minAlpha == 0)
                {
                    OkStartDamage = false;

                    StartShotSeaAnim = true;
                    StartShotAnim = true;

                    Counter = 0;

                }
            }
        }
    }

    public enum Side { Player, Enemy };
}
