/*
 * Scores a finished level once when OkStart is called. The next Update subtracts penalties for
 * player health below 80 and for enemies left, keeps the best score under "<level>Emtiyaz", and
 * may advance the saved level progress. Afterwards it enables one star animator every half second,
 * using up the score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{

    public float TimerSet;

    public Text ShowTimer;

    public bool OkStartSet;

    public Health HealthPlayer;

    public int NumberScore;

    public CreateEnemy SetNumbeEnemy;

    public bool StartAnim;
    public float Counter;
    public Animator[] AnimPlay;

    public int NumberSet;
    public GameObject ShowEndGame;

    public void OkStart()
    {
        OkStartSet = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (OkStartSet == true)
        {

            ShowEndGame.gameObject.SetActive(true);

            // For example, a score of 4 with health 70 and one enemy still to create ends at 4 - 1
            // - 2 = 1.
            if (HealthPlayer.HealthNumber < 80)
            {
                NumberScore -= 1;
            }

            if (SetNumbeEnemy.NumberCreateEnemy > 0)
            {
                if (SetNumbeEnemy.NumberCreateEnemy == 1)
                {
                    NumberScore -= 2;
                }
                if (SetNumbeEnemy.NumberCreateEnemy == 2)
                {
                    NumberScore -= 3;
                }
                if (SetNumbeEnemy.NumberCreateEnemy >= 3)
                {
                    NumberScore -= 4;
                }

            }
            else
                if (GameObject.FindWithTag("EnemyCharacter"))
                NumberScore -= 1;


            // Unset scores read as 0, so a negative score is never stored, while an equal score is
            // rewritten.
            if (PlayerPrefs.GetInt(PlayerPrefs.GetInt("NumberLevel") + "Emtiyaz") <= NumberScore)
                PlayerPrefs.SetInt(PlayerPrefs.GetInt("NumberLevel") + "Emtiyaz", NumberScore);

            if (SetNumbeEnemy.OkSaveInFo == true)
            {
                // Progress moves forward only when this level is exactly one past the saved value.
                // For example, level 3 with saved progress 2 raises it to 3, but replaying level 2
                // changes nothing.
                if (PlayerPrefs.GetInt("NumberLevel") - PlayerPrefs.GetInt("Level" + SetNumbeEnemy.NumberLevel) == 1)
                    PlayerPrefs.SetInt("Level" + SetNumbeEnemy.NumberLevel, PlayerPrefs.GetInt("Level" + SetNumbeEnemy.NumberLevel) + 1);
            }

            StartAnim = true;
            // Clearing the flag limits scoring to a single frame per OkStart call.
            OkStartSet = false;

        }

        if (StartAnim == true && NumberScore > 0)
        {
            Counter += Time.deltaTime;

            if (Counter > 0.5f)
            {
                // The index is incremented before use, so starting from 0 the first animator
                // enabled is AnimPlay[1], and AnimPlay needs more entries than the final score.
                NumberSet += 1;
                AnimPlay[NumberSet].enabled = true;
                Counter = 0;
                NumberScore--;
            }

        }


    }
}
