/*
 * Spawns a level's enemies one at a time and decides how the level ends. Each OkStartScript
 * checks, in this order: the level has already ended; the player is dead (the level ends, lost);
 * an enemy is still alive (wait); spots are left (spawn the next enemy here and send it to its
 * spot); otherwise the level is won. OkEndGame is set before the message goes to FadeEndGame, so
 * that object gets it at most once from here.
 */
using UnityEngine;

public class CreateEnemy : MonoBehaviour
{
    public GameObject[] Enemy;

    public GameObject[] MakanEnemy;

    public int NumberCreateEnemy;

    public int NumberLevel;

    public bool OkSaveInFo;

    public bool OkEndGame;

    public Health HealthPlayer;

    public GameObject FadeEndGame;

    void Start()
    {
        // Start sets the count. An OkStartScript that came before Start would find 0 here and end
        // the level as won.
        NumberCreateEnemy = MakanEnemy.Length;
    }

    // Sent by FadeMap when the level starts and by Health after each death.
    void OkStartScript()
    {
        if (OkEndGame)
            return;

        if (HealthPlayer.HealthNumber < 1)
        {
            OkEndGame = true;
            FadeEndGame.SendMessage("OkStartScript");
            return;
        }

        if (GameObject.FindWithTag("EnemyCharacter"))
            return;

        if (NumberCreateEnemy > 0)
        {
            // With two spots the first spawn uses index 0 (count 2) and the next uses index 1
            // (count 1); the modulo lets a single Enemy template serve every spot.
            int numberEnemy = MakanEnemy.Length - NumberCreateEnemy;
            GameObject clone = Instantiate(Enemy[numberEnemy % Enemy.Length], transform.position, transform.rotation);
            clone.GetComponent<AiEnemy>().Target = MakanEnemy[numberEnemy];
            NumberCreateEnemy--;
        }
        else
        {
            OkSaveInFo = true;
            OkEndGame = true;
            FadeEndGame.SendMessage("OkStartScript");
        }
    }
}
