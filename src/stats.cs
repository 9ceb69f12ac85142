/*
 * Shows X01 darts statistics in three modes chosen by flags. The saved mode sums stored results
 * into yesterday and today buckets, the live mode reads straight from test.scoreLog, and the
 * career mode shows a snapshot taken from it. OnEnable takes the per-match lists from
 * AppManager.dataControl.XZeroOneStats or the career figures, and sets initial so the next Update
 * calls Check once, after it has refreshed the date strings. Check rebuilds the bucket lists and
 * sets ready; from then on each Update writes the chosen bucket's values or the live values into
 * the shared Text fields. previousStat and nextStat move between the two buckets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stats : MonoBehaviour
{
    public Button left, right;

    /// <summary>
    /// fiveO selects X01 stats, live reads the running game instead of saved records, and career
    /// shows the snapshot taken in OnEnable.
    /// </summary>
    public bool fiveO, career;
    public bool initial;
    public bool ready;

    /// <summary>
    /// Counts of saved records dated today and yesterday, filled by Check; they decide how many
    /// buckets exist and whether the arrow buttons work.
    /// </summary>
    public int matchesOnDate;
    public int matchesOnPrev;
    public int matches;

    /// <summary>
    /// Per-day buckets built by Check, each list with at most two entries. When both days have
    /// records, 0 is yesterday and 1 is today; otherwise the single entry holds whichever day has
    /// records.
    /// </summary>
    public List<int> legsPlayed;
    public List<int> legsWon;
    public List<int> timesOver100;
    public List<int> timesOver140;
    public List<int> oneEighties;
    public List<int> highestCheckout;
    public List<int> bestLeg;
    public List<int> worstLeg;
    public List<float> threeDartAverage;
    public List<float> totalScores;
    public List<float> totalRounds;
    public List<float> sumOfRounds;
    public List<float> sumOfStartingScores;
    public float total;

    /// <summary>
    /// Bucket that Check is currently adding a record into.
    /// </summary>
    public int index;

    /// <summary>
    /// Bucket shown on screen, kept at 0 or 1 by previousStat and nextStat.
    /// </summary>
    public int statIndex;

    public bool live;

    /// <summary>
    /// Holds the Text targets used by every mode and the saved records as parallel lists: index x
    /// of each list belongs to the same match. Check reads every list at each x below
    /// dateSaved.Count, so each list must be at least that long.
    /// </summary>
    [Serializable]
    public class X01
    {
        public Text dateSavedText;
        public Text legsPlayedText;
        public Text legsWonText;
        public Text timesOver100Text;
        public Text timesOver140Text;
        public Text OneEightiesText;
        public Text highestCheckoutText;
        public Text bestLegText;
        public Text worstLegText;
        public Text threeDartAverageText;

        public List<string> dateSaved;
        public List<int> legsPlayed;
        public List<int> legsWon;
        public List<int> timesOver100;
        public List<int> timesOver140;
        public List<int> OneEighties;
        public List<int> highestCheckout;
        public List<int> bestLeg;
        public List<int> worstLeg;
        public List<float> threeDartAverage;
        public List<float> rounds;
        public List<float> startingScore;
    }

    [Serializable]
    public class liveX01
    {
        public int legsPlayed;
        public int legsWon;
        public int timesOver100;
        public int timesOver140;
        public int OneEighties;
        public int highestCheckout;
        public int bestLeg;
        public int worstLeg;
        public float threeDartAverage;


    }

    /// <summary>
    /// Snapshot of the running game's figures, taken in OnEnable; Update shows these, except for
    /// the average, which it reads live.
    /// </summary>
    [Serializable]
    public class careerData
    {
        public int legsPlayed;
        public int legsWon;
        public int timesOver100;
        public int timesOver140;
        public int OneEighties;
        public int highestCheckout;
        public int bestLeg;
        public int worstLeg;
        public float threeDartAverage;

    }

    public X01 X01stats = new X01();
    public careerData careerStats = new careerData();
    public liveX01 liveStats = new liveX01();

    /// <summary>
    /// Both dates are formatted dd/MM/yyyy and compared as strings with dateSaved, so saved dates
    /// must use exactly that format.
    /// </summary>
    public string theDate;
    public string prevDate;

    public DateTime date;

    void OnEnable()
    {
        statIndex = 0;
        initial = true;

        // Saved records are loaded only for the saved X01 view; live mode reads test.scoreLog
        // directly in Update.
        if (fiveO && !live)
        {
            X01stats.dateSaved = AppManager.dataControl.XZeroOneStats.dateSaved;
            X01stats.legsPlayed = AppManager.dataControl.XZeroOneStats.legsPlayed;
            X01stats.legsWon = AppManager.dataControl.XZeroOneStats.legsWon;
            X01stats.timesOver100 = AppManager.dataControl.XZeroOneStats.timesOver100;
            X01stats.timesOver140 = AppManager.dataControl.XZeroOneStats.timesOver140;
            X01stats.OneEighties = AppManager.dataControl.XZeroOneStats.OneEighties;
            X01stats.highestCheckout = AppManager.dataControl.XZeroOneStats.highestCheckout;
            X01stats.bestLeg = AppManager.dataControl.XZeroOneStats.bestLeg;
            X01stats.worstLeg = AppManager.dataControl.XZeroOneStats.worstLeg;
            X01stats.threeDartAverage = AppManager.dataControl.XZeroOneStats.threeDartAverage;
            X01stats.rounds = AppManager.dataControl.XZeroOneStats.rounds;
            X01stats.startingScore = AppManager.dataControl.XZeroOneStats.startingScore;
        }

        if (career)
        {
            careerStats.legsPlayed = test.scoreLog.X01Stats.legsPlayed;
            careerStats.legsWon = test.scoreLog.legsWon;
            careerStats.timesOver100 = test.scoreLog.X01Stats.over100;
            careerStats.timesOver140 = test.scoreLog.X01Stats.over140;
            careerStats.OneEighties = test.scoreLog.X01Stats.oneEighties;
            careerStats.highestCheckout = test.scoreLog.X01Stats.highestCheckout;
            careerStats.bestLeg = test.scoreLog.X01Stats.bestLeg;
            careerStats.worstLeg = test.scoreLog.X01Stats.worstLeg;
            careerStats.threeDartAverage = test.scoreLog.X01Stats.liveAverage;         
        }
    }

    public void CloseStats() // Ensures Data is fresh each time stats opened
    {
        // Unlike Check, this also zeroes matches, which Update sets again from dateSaved.Count on
        // the next frame.
        matches = 0;
        matchesOnDate = 0;
        matchesOnPrev = 0;
        legsPlayed.Clear();
        legsWon.Clear();
        timesOver100.Clear();
        timesOver140.Clear();
        oneEighties.Clear();
        highestCheckout.Clear();
        bestLeg.Clear();
        worstLeg.Clear();
        threeDartAverage.Clear();
        totalRounds.Clear();
        totalScores.Clear();
        sumOfRounds.Clear();
        sumOfStartingScores.Clear();
    }


    void Update()
    {
        date = System.DateTime.Today;
        // theDate comes from menuSystem.menu.timeNow, while prevDate is the system date minus one
        // day.
        theDate = menuSystem.menu.timeNow.ToString("dd/MM/yyyy");
        prevDate = date.AddDays(-1).ToString("dd/MM/yyyy");


        matches = X01stats.dateSaved.Count;

        // Check runs here rather than in OnEnable because it compares records against theDate and
        // prevDate, which are set just above.
        if (initial == true)
        {
            Check();
            initial = false;
        }


        if (fiveO == true && ready == true)
        {
            // With one day empty there is a single bucket at index 0, so the arrows are disabled
            // and statIndex stays at 0, and the label names whichever day has records. When both
            // days are empty, ready stays false and this block is skipped.
            if (matchesOnDate == 0 || matchesOnPrev == 0)
            {
                left.interactable = false;
                right.interactable = false;                

                if (matchesOnDate == 0 && statIndex == 0)
                {
                    X01stats.dateSavedText.text = prevDate;
                }

                if (matchesOnPrev == 0 && statIndex == 0)
                {
                    X01stats.dateSavedText.text = theDate;
                }
            }
            else
            {
                left.interactable = true;
                right.interactable = true;

                // Two buckets: 0 is yesterday and 1 is today.
                if(statIndex == 0)
                {
                    X01stats.dateSavedText.text = prevDate;
                }
                else if(statIndex == 1)
                {
                    X01stats.dateSavedText.text = theDate;
                }
              
            }

            // This guard keeps the saved buckets from overwriting the live or career texts written
            // below.
            if (live == false && career == false && fiveO == true)
            {
                X01stats.legsPlayedText.text = legsPlayed[statIndex].ToString();
                X01stats.legsWonText.text = legsWon[statIndex].ToString();
                X01stats.timesOver100Text.text = timesOver100[statIndex].ToString();
                X01stats.timesOver140Text.text = timesOver140[statIndex].ToString();
                X01stats.OneEightiesText.text = oneEighties[statIndex].ToString();
                X01stats.highestCheckoutText.text = highestCheckout[statIndex].ToString();
                X01stats.bestLegText.text = bestLeg[statIndex].ToString();
                X01stats.worstLegText.text = worstLeg[statIndex].ToString();
                X01stats.threeDartAverageText.text = threeDartAverage[statIndex].ToString("f2");

            }
        }

        // The career and live views write the same Text fields every frame and need neither
        // buckets nor ready.
        if(career == true)
        {
            X01stats.legsPlayedText.text = careerStats.legsPlayed.ToString();
            X01stats.legsWonText.text = careerStats.legsWon.ToString();
            X01stats.timesOver100Text.text = careerStats.timesOver100.ToString();
            X01stats.timesOver140Text.text = careerStats.timesOver140.ToString();
            X01stats.OneEightiesText.text = careerStats.OneEighties.ToString();
            X01stats.highestCheckoutText.text = careerStats.highestCheckout.ToString();
            X01stats.bestLegText.text = careerStats.bestLeg.ToString();
            X01stats.worstLegText.text = careerStats.worstLeg.ToString();
            X01stats.threeDartAverageText.text = test.scoreLog.X01Stats.liveAverage.ToString("f2");
        }

        // Reads test.scoreLog every frame, so the figures follow the game in progress.
        if (fiveO == true && live == true)
        {
            X01stats.legsPlayedText.text = test.scoreLog.X01Stats.legsPlayed.ToString();
            X01stats.legsWonText.text = test.scoreLog.legsWon.ToString();
            X01stats.timesOver100Text.text = test.scoreLog.X01Stats.over100.ToString();
            X01stats.timesOver140Text.text = test.scoreLog.X01Stats.over140.ToString();
            X01stats.OneEightiesText.text = test.scoreLog.X01Stats.oneEighties.ToString();
            X01stats.highestCheckoutText.text = test.scoreLog.X01Stats.highestCheckout.ToString();
            X01stats.bestLegText.text = test.scoreLog.X01Stats.bestLeg.ToString();
            X01stats.worstLegText.text = test.scoreLog.X01Stats.worstLeg.ToString();
            X01stats.threeDartAverageText.text = test.scoreLog.X01Stats.liveAverage.ToString("f2");
        }
    }


    public void Check()
    {

        // Live mode has no saved buckets, so Check leaves the buckets and ready as they are.
        if (live == false)
        {
            //Ensures empty calculation
            matchesOnDate = 0;
            matchesOnPrev = 0;
            legsPlayed.Clear();
            legsWon.Clear();
            timesOver100.Clear();
            timesOver140.Clear();
            oneEighties.Clear();
            highestCheckout.Clear();
            bestLeg.Clear();
            worstLeg.Clear();
            threeDartAverage.Clear();
            totalRounds.Clear();
            totalScores.Clear();
            sumOfRounds.Clear();
            sumOfStartingScores.Clear();

            // Only exact string matches are counted; records with any other date fall into neither
            // counter.
            for (int x = 0; x < X01stats.dateSaved.Count; x++)
            {
                if (X01stats.dateSaved[x] == theDate)
                {
                    matchesOnDate++;

                }
                else if (X01stats.dateSaved[x] == prevDate)
                {
                    matchesOnPrev++;

                }
            }

            // Bucket 0 starts at the first record of yesterday or today and bucket 1 at the first
            // of today, so records must be stored in order with yesterday's first; with 3 from
            // yesterday and 2 from today, records 0 to 2 go to bucket 0 and 3 to 4 to bucket 1.
            // Older records, still at the front until AppManager drops them, are left out.
            int first = matches - matchesOnPrev - matchesOnDate;
            for (int x = first; x < matches; x++)
            {

                if (x == first) //For initial set up 
                {
                    index = 0;


                    legsPlayed.Add(0);
                    legsWon.Add(0);
                    timesOver100.Add(0);
                    timesOver140.Add(0);
                    oneEighties.Add(0);
                    highestCheckout.Add(0);
                    bestLeg.Add(0);
                    worstLeg.Add(0);
                    threeDartAverage.Add(0);
                    totalRounds.Add(0);
                    totalScores.Add(0);
                    sumOfRounds.Add(0);
                    sumOfStartingScores.Add(0);
                }
                else if (x == first + matchesOnPrev)
                {
                    // When yesterday has no records, first + matchesOnPrev equals first and the
                    // branch above catches it, so today's records stay in bucket 0.
                    index = 1;

                    legsPlayed.Add(0);
                    legsWon.Add(0);
                    timesOver100.Add(0);
                    timesOver140.Add(0);
                    oneEighties.Add(0);
                    highestCheckout.Add(0);
                    bestLeg.Add(0);
                    worstLeg.Add(0);
                    threeDartAverage.Add(0);
                    totalRounds.Add(0);
                    totalScores.Add(0);
                    sumOfRounds.Add(0);
                    sumOfStartingScores.Add(0);
                }

                // Count figures are summed across the bucket's matches, while checkout and leg
                // figures keep extremes further down.
                legsPlayed[index] += X01stats.legsPlayed[x];
                legsWon[index] += X01stats.legsWon[x];
                timesOver100[index] += X01stats.timesOver100[x];
                timesOver140[index] += X01stats.timesOver140[x];
                oneEighties[index] += X01stats.OneEighties[x];


                for (int y = 0; y < X01stats.rounds.Count; y++)
                {
                    sumOfRounds[index] = sumOfRounds[index] + X01stats.rounds[x];
                    sumOfStartingScores[index] = sumOfStartingScores[index] + X01stats.startingScore[x];
                }


                // Recomputed after each record as a ratio of the bucket's running totals. For
                // example, one record with startingScore 501 and rounds 45 gives 501 / (45 / 3) =
                // 33.40.
                threeDartAverage[index] = sumOfStartingScores[index] / (sumOfRounds[index] / 3);

                // Highest checkout and worst leg keep the maximum; starting from 0 works because
                // any recorded value is at least as large.
                if (X01stats.highestCheckout[x] > highestCheckout[index])
                {
                    highestCheckout[index] = X01stats.highestCheckout[x];
                }

                // A record's bestLeg of 0 means no leg won in that match and sets nothing; a bucket's
                // 0 means not yet set, so the first won leg fills it; afterwards the lower dart count wins.
                if (X01stats.bestLeg[x] != 0 && (bestLeg[index] == 0 || X01stats.bestLeg[x] < bestLeg[index]))
                {
                    bestLeg[index] = X01stats.bestLeg[x];
                }

                if (X01stats.worstLeg[x] > worstLeg[index])
                {
                    worstLeg[index] = X01stats.worstLeg[x];
                }
            }

            // Update only fills the saved X01 texts once this is true, so they are not indexed
            // before the buckets exist; with no record of yesterday or today there are none.
            ready = legsPlayed.Count > 0;
        }
    }

    /// <summary>
    /// With only two buckets, stepping down from 0 wraps to 1 and from 1 gives 0, so the button
    /// acts as a toggle.
    /// </summary>
    public void previousStat()
    {
        statIndex--;

        if (statIndex < 0)
        {
            statIndex = 1;
        }
        else if (statIndex > 1)
        {
            statIndex = 0;
        }

    }

    /// <summary>
    /// Stepping up from 1 wraps to 0, so with two buckets this does the same as previousStat.
    /// </summary>
    public void nextStat()
    {
        statIndex++;

        if (statIndex < 0)
        {
            statIndex = 1;
        }
        else if (statIndex > 1)
        {
            statIndex = 0;
        }
    }
}
