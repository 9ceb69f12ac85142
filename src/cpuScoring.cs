/*
 * Drives the computer opponent's throws in a vs-CPU darts game, one dart at a time. Update sets
 * the attempt limit from the difficulty flags, and whenever ready is set with fewer than three
 * darts thrown it starts waiting. waiting pauses, rolls chance and finishChance, calls throwDart,
 * then either subtracts the dart from roundScore or treats it as a bust. throwDart picks a base
 * number and multiplier from the remaining total and the difficulty, logs the dart to
 * test.scoreLog.individualCPU and sets ready again, so the next Update starts the next dart. When
 * three darts are done or roundScore reaches zero, Update writes the result to
 * test.scoreLog.currentScoreCPU and hands the turn over through changePlayer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cpuScoring : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the running instance so other scripts can reach the scorer through the
    /// static field; a later instance replaces it.
    /// </summary>
    public static cpuScoring score;
    /// <summary>
    /// roundScore is the CPU's remaining total during a turn, and roundStart is the value it falls
    /// back to on a bust. scores is the last dart's value, baseScore times index. noOfDart counts
    /// darts thrown this turn, from 0 to 3.
    /// </summary>
    public int scores, roundStart, roundScore, totalScore, baseScore, index, noOfDart, startingNo,
               attempt, maxAttempts,
               beginnerAttempts, amateurAttempts, advancedAttempts, proAttempts;
    public bool ready;
    public bool underTwo;
    /// <summary>
    /// Four flags read as beginner, amateur, advanced and pro (indices 0 to 3). Each level's block
    /// runs when its flag is set, so if several are set the block checked last decides the values.
    /// </summary>
    public bool [] difficulty;
    public bool bust;
    /// <summary>
    /// Rolled 1..10 by waiting before each throw; it picks the multiplier and, in some branches,
    /// the base number.
    /// </summary>
    public int chance;
    public int darts;
    public int dartboardIndex; //Dartboard index for specifically targetting numbers.
    /// <summary>
    /// Also rolled 1..10 by waiting. At 40 or below it decides whether the dart lands on the target
    /// number, on the layout entry before it or on the one after it.
    /// </summary>
    public int finishChance;
    public float beginnerAccuracy, amateurAccuracy, advancedAccuracy, proAccuracy; //Changes based on level

    //Once true, game over handling runs once.
    public bool endGame;

    public List<string> multiplier;
    /// <summary>
    /// Dart values of the current turn as kept by waiting; after a bust it holds three zeros.
    /// Update adds it into totalScore when the turn ends.
    /// </summary>
    public List<int> individualScores;
    public List<string> dartSFX;
    public List<int> dartboardLayout; //Numbers in order on dartboard
    /// <summary>
    /// Chosen per throw from dartSFX's range; the same index selects the clip on AudioManager's
    /// first sound entry.
    /// </summary>
    public int sfxIndex;

    /// <summary>
    /// Publishes the static instance and arms endGame so the game-over block in Update can fire.
    /// </summary>
    void Awake()
    {
        score = this;
        underTwo = true;
        endGame = true;
    }
    void Update()
    {
        // Outside vs-CPU mode the component does nothing each frame. The attempt limit is
        // refreshed every frame from the difficulty flags.
        if(test.scoreLog.vsCPU)
        {
            //Set attempts
            if(difficulty[0])
            {
                maxAttempts = beginnerAttempts;
            }
            if(difficulty[1])
            {
                maxAttempts = amateurAttempts;
            }
            if(difficulty[2])
            {
                maxAttempts = advancedAttempts;
            }
            if (difficulty[3])
            {
                maxAttempts = proAttempts;
            }

            //Running through scoring process per dart per player.
            if(ready && noOfDart <= 2 && !test.scoreLog.gameOver && roundScore > 0)
            {
                // attempt counts darts started while the total is under 40. Once it reaches
                // maxAttempts, throwDart aims straight at the finishing double. Starting from 0
                // with maxAttempts 3, the third such dart sees attempt 3 and goes for the double.
                if (roundScore < 40)
                {
                    attempt++;
                }

                // A remaining total of 1, or one below zero, cannot be finished. The CPU total
                // falls back to roundStart and noOfDart is pushed to 3 to mark the turn as used
                // up.
                if(roundScore == 1 || roundScore < 0)
                {
                    test.scoreLog.currentScoreCPU = roundStart;
                    totalScore = 0;
                    noOfDart = 3;
                    ready = true;
                }

                // One waiting coroutine runs per dart. Clearing ready stops Update from starting
                // another until throwDart sets it again about 1.5 s later.
                StartCoroutine(waiting());
                ready = false;
            }

            //End Game
            if(test.scoreLog.gameOver && endGame)
            {
                // endGame is cleared here, so ending is started once per game over.
                StartCoroutine(ending());
                endGame = false;
            }

            //Either player finished / bust / game over.
            if((noOfDart > 2 && ready) || (roundScore == 0 && darts > 1))
            {
                StopCoroutine(waiting());

                //Set currentScoreCPU to new total.
                if(roundScore > 1 || roundScore == 0)
                {
                    test.scoreLog.currentScoreCPU = roundScore;
                    for (int x = 0; x < individualScores.Count; x++)
                    {
                        totalScore = totalScore + individualScores[x];
                    }
                }

                //If a bust then reset round starting score.
                else if(roundScore == 1 || roundScore < 0)
                {
                    test.scoreLog.currentScoreCPU = roundStart;
                    totalScore = 0;
                }

                test.scoreLog.changePlayer();

                // Both counters are reset after changePlayer. With ready cleared, no dart starts
                // until ready is set again.
                noOfDart = 0;
                ready = false;
            }
        }
    }
    /// <summary>
    /// Picks one dart's base number and multiplier, stores the product in scores and logs it,
    /// branching on the remaining total. Above 80 it scores heavily, from 41 to 80 it leaves an
    /// even remainder, and at 40 or below it works toward a finishing double. A dart that
    /// overshoots is logged as 0 but keeps its raw value in scores for waiting.
    /// </summary>
    void throwDart()
    {
        // The int overload of Random.Range excludes its maximum, so any dartSFX entry can be picked.
        sfxIndex = Random.Range(0, dartSFX.Count);
        AudioManager.singleton.sound[0].clip[sfxIndex].Play();

        //Hits a random double.
        if(test.scoreLog.doublesP2)
        {
            // With doublesP2 set, the dart is a random double of 1..19, so 2 to 38, checked
            // against currentScoreCPU rather than roundScore. The flag is still set at the next
            // test, so the normal branches are skipped for this dart.
            baseScore = Random.Range(1, 20);
            index = 2;

            noOfDart++;

            scores = baseScore * index;

            if(scores < test.scoreLog.currentScoreCPU)
            {
                test.scoreLog.individualCPU.Add(scores);
            }

            else if(scores > test.scoreLog.currentScoreCPU)
            {
                test.scoreLog.individualCPU.Add(0);
            }

            test.scoreLog.changePlayer();

            ready = true;            
        }

        if (!test.scoreLog.doublesP2)
        {
            // Above 80 a single dart, at most 60, cannot finish, so each level only tries to
            // score.
            if (roundScore > 80)
            {
                //Throws three numbers
                if (difficulty[0])
                {
                    // Beginner: base 8..13. chance from waiting is 1..10, and index keeps its
                    // previous value when no branch sets it.
                    baseScore = Random.Range(8, 14);
                    if (chance <= 7)
                    {
                        index = 1;
                    }

                    // chance 8 switches to 18 or 19 and leaves the multiplier as it was. waiting
                    // resets index to 1 after every throw, so after any earlier throw this is a
                    // single.
                    if (chance == 8)
                    {
                        baseScore = Random.Range(18, 20);
                    }

                    if (chance == 9)
                    {
                        index = 2;
                    }

                    if (chance == 10)
                    {
                        index = 3;
                    }
                }
                //Throws three numbers
                if (difficulty[1])
                {
                    // Amateur: chance 1 gives 5 with the multiplier unchanged, 2..8 a single 20, 9
                    // a double 20 (40) and 10 a treble 20 (60). Random.Range(20, 20) returns 20
                    // because min equals max.
                    if(chance <= 0)
                    {
                        baseScore = 1;
                    }
                    
                    if(chance == 1)
                    {
                        baseScore = 5;
                    }
                    
                    if(chance >= 2 && chance <=8)
                    {
                        baseScore = Random.Range(20, 20);
                        index = 1;
                    }

                    if (chance == 9)
                    {
                        baseScore = Random.Range(20, 20);
                        index = 2;
                    }

                    if (chance == 10)
                    {
                        baseScore = Random.Range(20, 20);
                        index = 3;
                    }
                }
                //Throws three numbers
                if(difficulty[2])
                {
                    //Always assumes 20
                    baseScore = Random.Range(20, 20);
                       
                    // Advanced: chance 1..6 gives a single 20 and 7..10 a treble 20, so four rolls
                    // in ten score 60.
                    if(chance <= 6)
                    {
                        index = 1;
                    }

                    if(chance >= 7 && chance <= 10)
                    {
                        index = 3;
                    }
                    
                }
                //Throws three numbers
                if(difficulty[3])
                {
                    //Always assumes 20
                    baseScore = Random.Range(20, 20);

                    // Pro: chance 1..5 gives a single 20 and 6..10 a treble 20, so half the darts
                    // score 60.
                    if (chance <= 5)
                    {
                        index = 1;
                    }

                    if (chance >= 6 && chance <= 10)
                    {
                        index = 3;
                    }
                }

                // A value above roundScore logs 0 here, but scores keeps the raw value, and
                // waiting then treats it as a bust.
                noOfDart++;

                scores = baseScore * index;

                if (scores < roundScore)
                {
                    test.scoreLog.individualCPU.Add(scores);
                }
                else if (scores > roundScore)
                {
                    test.scoreLog.individualCPU.Add(0);
                }

                // changePlayer is called after each dart as well as by Update at the end of the
                // turn.
                test.scoreLog.changePlayer();

                // Setting ready lets Update start the next dart.
                ready = true;
            }

            if(roundScore <= 80)
            {
                //Numbers above 40 and up to 80
                if(roundScore > 40)
                {
                    // Even totals from 42 to 80 reroll the base until it is even, 2..18. Even
                    // times 1 or 2 is even, so the remainder stays even, e.g. 64 minus double 12
                    // leaves 40.
                    if(roundScore % 2 == 0)
                    {
                        baseScore = Random.Range(1, 20);
                        while (baseScore % 2 == 1)
                        {
                            baseScore = Random.Range(1, 20);
                        }

                        //Aims for game checkout.
                        if (difficulty[0])
                        {
                            // Beginner: chance 1..6 gives a single and 9 or 10 a double; 7 and 8
                            // leave the multiplier as it was.
                            if (chance <= 6)
                            {
                                index = 1;
                            }

                            if (chance == 9)
                            {
                                index = 2;
                            }

                            if (chance == 10)
                            {
                                index = 2;
                            }
                        }

                        // Amateur: chance 1 sets base 5 with the multiplier unchanged, 2..6 gives
                        // a single, 7, 9 and 10 a double, and 8 leaves it unchanged.
                        if (difficulty[1])
                        {
                            if(chance <= 0)
                            {
                                baseScore = 1;
                            }

                            if(chance == 1)
                            {
                                baseScore = 5;
                            }

                            if (chance >= 2 && chance <= 6)
                            {
                                index = 1;
                            }

                            if (chance == 7)
                            {
                                index = 2;
                            }

                            if (chance >= 9 && chance <= 10)
                            {
                                index = 2;
                            }
                        }

                        // Advanced doubles on chance 5..10 and pro (below) on 4..10; lower rolls
                        // give a single.
                        if (difficulty[2])
                        {
                            if(chance <= 4)
                            {
                                index = 1;
                            }

                            if(chance >= 5 && chance <= 10)
                            {
                                index = 2;
                            }
                        }

                        if (difficulty[3])
                        {
                            if (chance <= 3)
                            {
                                index = 1;
                            }

                            if (chance >= 4 && chance <= 10)
                            {
                                index = 2;
                            }
                        }
                    }

                    //Odd number above 40
                    if (roundScore % 2 == 1)
                    {
                        // For an odd total above 40, it rerolls until odd. The reroll range is
                        // 10..19, and a reroll sets a single.
                        baseScore = Random.Range(1, 20);
                        // If the first roll is already odd, index stays as waiting last left it, 1
                        // after any earlier throw. An odd single from an odd total leaves an even
                        // one, e.g. 57 minus 15 leaves 42.
                        while (baseScore % 2 == 0)
                        {
                            baseScore = Random.Range(10, 20);
                            index = 1;
                        }
                    }

                    noOfDart++;

                    scores = baseScore * index;

                    if (scores < roundScore)
                    {
                        test.scoreLog.individualCPU.Add(scores);
                    }
                    else if (scores > roundScore)
                    {
                        test.scoreLog.individualCPU.Add(0);
                    }

                    test.scoreLog.changePlayer();

                    ready = true;
                }
               
                //Even or Odd, numbers up to 40
                else if (roundScore <= 40)
                {
                    if(roundScore % 2 == 0)
                    {
                        // Until attempt reaches maxAttempts, the dart aims at half the total and
                        // may land on a neighbour of it.
                        if(attempt < maxAttempts)
                        {
                            // dartboardIndex becomes the layout position holding roundScore / 2;
                            // for 32 it looks for 16. With several matches the last one wins, and
                            // with none it keeps its previous value.
                            for(int x=0; x<dartboardLayout.Count; x++)
                            {
                                if(dartboardLayout[x] == roundScore/2)
                                {
                                    dartboardIndex = x;
                                }
                            }

                            //Beginner
                            if(difficulty[0])
                            {
                                // Beginner: chance 1..6 gives a single and 7..10 a double.
                                // finishChance 1..4 hits the entry before the target, wrapping
                                // from the first entry to the last; 5..6 hits the target and 7..10
                                // the entry after it.
                                if(chance <= 6)
                                {
                                    index = 1;
                                }

                                if (chance >= 7)
                                {
                                    index = 2;
                                }

                                if (finishChance <= 4)
                                {
                                    if (dartboardIndex > 0)
                                    {
                                        baseScore = dartboardLayout[dartboardIndex - 1];
                                    }
                                    if (dartboardIndex == 0)
                                    {
                                        baseScore = dartboardLayout[dartboardLayout.Count - 1];
                                    }
                                }
                                
                                if (finishChance > 4 && finishChance < 7)
                                {
                                    baseScore = dartboardLayout[dartboardIndex];
                                }

                                // A high finishChance lands on the neighbouring number after the
                                // target. At the last index it wraps to the first layout entry.
                                if (finishChance >= 7)
                                {
                                    if (dartboardIndex > dartboardLayout.Count - 1)
                                    {
                                       baseScore = dartboardLayout[0];
                                    }
                                    if (dartboardIndex < 20)
                                    {
                                        baseScore = dartboardLayout[(dartboardIndex + 1) % dartboardLayout.Count];
                                    }

                                }
                            }

                            //Amateur
                            if(difficulty[1])
                            {
                                // Amateur: chance 1..5 gives a single, 7..10 a double, and 6
                                // leaves the multiplier unchanged. finishChance 1..3 hits the
                                // entry before, 4..7 the target and 8..10 the entry after.
                                if (chance >= 1 && chance < 6)
                                {
                                    index = 1;
                                }

                                if(chance > 6)
                                {
                                    index = 2;
                                }

                                if (finishChance <= 3)
                                {
                                    if (dartboardIndex > 0)
                                    {
                                        baseScore = dartboardLayout[dartboardIndex - 1];
                                    }
                                    if (dartboardIndex == 0)
                                    {
                                        baseScore = dartboardLayout[dartboardLayout.Count - 1];
                                    }
                                }

                                if (finishChance > 3 && finishChance < 8)
                                {
                                    baseScore = dartboardLayout[dartboardIndex];
                                }

                                if (finishChance >= 8)
                                {
                                    if (dartboardIndex > dartboardLayout.Count - 1)
                                    {
                                        baseScore = dartboardLayout[0];
                                    }
                                    if (dartboardIndex < 20)
                                    {
                                        baseScore = dartboardLayout[(dartboardIndex + 1) % dartboardLayout.Count];
                                    }
                                }

                            }
                            
                            //Advanced
                            if(difficulty[2])
                            {
                                // Advanced: chance 1..4 gives a single and 5..10 a double.
                                // finishChance 1..2 hits the entry before, 3..7 the target and
                                // 8..10 the entry after.
                                if (chance < 5)
                                {
                                    index = 1;
                                }

                                if (chance >= 5)
                                {
                                    index = 2;
                                }

                                if (finishChance <= 2)
                                {
                                    if (dartboardIndex > 0)
                                    {
                                        baseScore = dartboardLayout[dartboardIndex - 1];
                                    }
                                    if (dartboardIndex == 0)
                                    {
                                        baseScore = dartboardLayout[dartboardLayout.Count - 1];
                                    }
                                }

                                if (finishChance > 2 && finishChance < 8)
                                {
                                    baseScore = dartboardLayout[dartboardIndex];
                                }

                                if (finishChance >= 8)
                                {
                                    if (dartboardIndex > dartboardLayout.Count - 1)
                                    {
                                        baseScore = dartboardLayout[0];
                                    }
                                    if (dartboardIndex < 20)
                                    {
                                        baseScore = dartboardLayout[(dartboardIndex + 1) % dartboardLayout.Count];
                                    }
                                }
                            }

                            //Pro
                            if (difficulty[3])
                            {
                                // Pro: chance 1..3 gives a single and 4..10 a double. finishChance
                                // 1 hits the entry before, 2..9 the target and 10 the entry after.
                                // For 32, chance 6 with finishChance 5 gives double 16, which
                                // checks out.
                                if (chance <= 3)
                                {
                                    index = 1;
                                }
                                    
                                if (chance >= 4 && chance <= 10)
                                {
                                    index = 2;
                                }

                                if(finishChance < 2)
                                {
                                    if(dartboardIndex > 0)
                                    {
                                        baseScore = dartboardLayout[dartboardIndex - 1];
                                    }
                                    if(dartboardIndex == 0)
                                    {
                                        baseScore = dartboardLayout[dartboardLayout.Count - 1];
                                    }                                   
                                }

                                if(finishChance > 1 && finishChance < 10)
                                {
                                    baseScore = dartboardLayout[dartboardIndex];
                                }

                                if(finishChance > 9)
                                {
                                    if (dartboardIndex > dartboardLayout.Count - 1)
                                    {
                                        baseScore = dartboardLayout[0];
                                    }
                                    if (dartboardIndex < 20)
                                    {
                                        baseScore = dartboardLayout[(dartboardIndex + 1) % dartboardLayout.Count];
                                    }
                                }
                            }
                        }

                        //After certain amount of attempts (based on Difficulty) CPU will aim at the finishing double.
                        else
                        {
                            if(attempt >= maxAttempts && roundScore > 0)
                            {
                                // Half the total, doubled, always matches it exactly, e.g. 24
                                // gives double 12.
                                baseScore = roundScore / 2;
                                index = 2;
                            }
                        }
                        // If a neighbour's double is above the total, for example 38 against 32,
                        // the dart is logged as 0 and waiting counts a bust.
                        noOfDart++;

                        scores = baseScore * index;

                        // An exact match, the finishing double, is logged too.
                        if (scores <= roundScore)
                        {
                            test.scoreLog.individualCPU.Add(scores);
                        }
                        else if (scores > roundScore)
                        {
                            test.scoreLog.individualCPU.Add(0);
                        }

                        test.scoreLog.changePlayer();

                        ready = true;
                    }
                    else if(roundScore % 2 == 1)
                    {
                        // An odd single leaves an even remainder for a double finish. Above 20,
                        // Random.Range(1, 19) yields 1..18, rerolled until odd, so 1..17; for 25 a
                        // 15 leaves 10.
                        if(roundScore > 20)
                        {
                            baseScore = Random.Range(1, 19);
                        while (baseScore % 2 == 0)
                        {
                            baseScore = Random.Range(1, 19);
                        }
                        index = 1;
                        }
                        else if(roundScore < 20 && roundScore > 1) 
                        {                  
                            // Below 20 the first roll is 1..roundScore − 1 and any reroll is
                            // 1..roundScore − 3, repeated until odd. For 7 the first roll gives 1,
                            // 3 or 5, and a reroll gives 1 or 3.
                            baseScore = Random.Range(1, roundScore);
                            while (baseScore % 2 == 0)
                            {
                                baseScore = Random.Range(1, roundScore - 2);
                            }
                            index = 1;
                        }

                        noOfDart++;

                        scores = baseScore * index;

                        // Here an exact match is logged too.
                        if(scores <= roundScore)
                        {
                            test.scoreLog.individualCPU.Add(scores);
                        }
                        else if(scores > roundScore)
                        {
                            test.scoreLog.individualCPU.Add(0);
                        }

                        test.scoreLog.changePlayer();

                        ready = true;
                    }
                } 
            }             
        }

        // Cleared on every throw whichever branch ran, so doubles mode covers one dart each time
        // it is set.
        test.scoreLog.doublesP2 = false;
    }

    /// <summary>
    /// Rolls chance and finishChance (both 1..10), waits 1.5 s, throws, then applies the score or a
    /// bust.
    /// </summary>
    IEnumerator waiting()
    {
        chance = Random.Range(1, 11);
        finishChance = Random.Range(1, 11);

        // The delay paces the throws. chance and finishChance are rolled before it, so throwDart
        // sees fresh values.
        yield return new WaitForSeconds(1.5f);

        //Increases darts for score log
        if (roundScore > 0)
        {
            // darts counts the CPU's darts for the score log; on a bust the darts not thrown are
            // added below.
            darts += 1;
        }

        throwDart();

        // liveScore is what would remain after this dart. A dart is kept if it does not overshoot
        // and does not leave 1: from 40 a 40 leaves 0 and is kept, and from 41 a 40 leaves 1 and
        // busts.
        float liveScore = roundScore - scores;

        if (roundScore > scores && liveScore != 1 || roundScore == scores && liveScore != 1)
        {
            roundScore = roundScore - scores;
            individualScores.Add(scores);
        }

        else if (liveScore < 0 || liveScore == 1)
        {
            // On a bust the turn restarts from roundStart, and individualScores shows three zero
            // darts.
            roundScore = roundStart;
            individualScores.Clear();
            individualScores.Add(0);
            individualScores.Add(0);
            individualScores.Add(0);

            // noOfDart was already incremented by throwDart, so a bust on dart one adds 2 and on
            // dart two adds 1, and a busted turn always counts three darts.
            if (noOfDart == 1)
            {
                darts += 2;
            }
            if (noOfDart == 2)
            {
                darts += 1;
            }

            // throwDart has already set ready, so noOfDart 3 lets Update end the turn on the next
            // frame.
            noOfDart = 3;
            bust = true;

            scores = 0;

            StopCoroutine(waiting());
        }

        // index goes back to 1 after each throw; this is the multiplier that any branch leaving
        // index alone will use next.
        index = 1;
    }

    /// <summary>
    /// Started once per game over; it clears the dart list, then waits 0.1 s with nothing after.
    /// </summary>
    IEnumerator ending()
    {
        StopCoroutine(waiting());

        individualScores.Clear();

        yield return new WaitForSeconds(0.1f);
    }
}
