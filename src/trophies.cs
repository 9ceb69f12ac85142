/*
 * Picks which trophy meshes to show each time the object is enabled, based on the mode flags and
 * on game state read from other singletons, then plays the trophy animation and hides the object
 * after 6.5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class trophies : MonoBehaviour
{
    
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static trophies spawner;

    public List<GameObject> trophiesMesh;

    public bool challenge;
    public bool tournament;
    private Animator anim;
    void Awake()
    {
        anim = GetComponent<Animator>();
        spawner = this;
    }

    private void OnEnable()
    {
      
        // Indexes trophiesMesh by the difficulty flags, so the list needs at least as many
        // entries.
        if (!challenge && !tournament)
        {
            for (int i = 0; i < cpuScoring.score.difficulty.Length; i++)
            {
                if (cpuScoring.score.difficulty[i])
                {
                    trophiesMesh[i].SetActive(true);
                }
                else
                {
                    trophiesMesh[i].SetActive(false);
                }
            }
        }

        if (challenge && !tournament)
        {
            for (int i = 0; i < trophiesMesh.Count; i++)
            {
                // challengeLevel 1 shows mesh 0.
                if (i == AppManager.dataControl.playerInfo.challengeLevel - 1)
                {
                    trophiesMesh[i].SetActive(true);
                }
                else
                {
                    trophiesMesh[i].SetActive(false);
                }

            }
        }

        // With both flags set, no branch runs and meshes keep their previous states.
        if(tournament && !challenge)
        {
            for (int i = 0; i < trophiesMesh.Count; i++)
            {
                if (i == Tournament.knockout.difficultyIndex)
                {
                    trophiesMesh[i].SetActive(true);
                }
                else
                {
                    trophiesMesh[i].SetActive(false);
                }
            }
        }
        anim.Play("BronzeTrophie", 0, 0f);
        // Calls the method below by name; it only deactivates, so re-enabling replays everything.
        Invoke("Destroy", 6.5f);
    }
    void Destroy()
    {
        gameObject.SetActive(false);
    }
}
