/*
 * Keeps a ten-slot high-score table in PlayerPrefs, using keys made of the slot index followed by
 * "HScore" and "HScoreName", and shows it on tk2d text meshes. The static AddScore inserts a new
 * entry by carrying it down the slots, which keeps the table in descending order. Start reads the
 * stored scores back and writes "name - score" into PlayerScore, which is indexed by slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LeaderBoardManager : MonoBehaviour {

    public tk2dTextMesh[] PlayerScore;

    public List<int> Top10Scores = new List<int>();

    void Start() {


        // Zero marks an unused slot. After AddScore places the carried entry in the first empty
        // slot, it fills the remaining empty slots with 0, so only non-zero scores are collected
        // here.
        for (int i = 0; i < 10; i++) {

            if (PlayerPrefs.GetInt(i + "HScore", 0) != 0){

                Top10Scores.Add(PlayerPrefs.GetInt(i + "HScore", 0));

            }
        }

        for (int i = 0; i < 10; i++) {

            // The i < Top10Scores.Count check keeps the list index in range when fewer than ten
            // non-zero scores were found.
            if (PlayerPrefs.GetInt(i + "HScore") > 0 && i < Top10Scores.Count) {

                PlayerScore[i].text = PlayerPrefs.GetString(i + "HScoreName") + " - " + Top10Scores[i];

            }


        }

    }

    void Update()
    {

    }

    /// <summary>
    /// Gives the same display as Start, but reads each score straight from PlayerPrefs instead of
    /// through Top10Scores.
    /// </summary>
    void GetHighScores()
    {
        for (int i = 0; i < 10; i++) {

            if (PlayerPrefs.GetInt(i + "HScore") > 0){

                PlayerScore[i].text = PlayerPrefs.GetString(i + "HScoreName") + " - " + PlayerPrefs.GetInt(i + "HScore");

            }

        }
    }

    public static void AddScore(string name, int score) {

        int temp1;
        string temp2;


        int tempscore = score;

        string tempname = name;

        // At each slot holding a lower score, the carried entry takes the slot and the displaced
        // entry is carried on. Example: with 50 and 30 stored, adding 40 gives 50, 40, 30, and
        // then 0 is written into slots 3 to 9. Equal scores don't displace an entry, so an earlier
        // one stays ahead.
        for (int i = 0; i < 10; i++) {

            if (PlayerPrefs.HasKey(i + "HScore")) {

                if (PlayerPrefs.GetInt(i + "HScore") < tempscore) {

                    temp1 = PlayerPrefs.GetInt(i + "HScore");

                    temp2 = PlayerPrefs.GetString(i + "HScoreName");

                    PlayerPrefs.SetInt(i + "HScore", tempscore);

                    PlayerPrefs.SetString(i + "HScoreName", tempname);

                    tempscore = temp1;

                    tempname = temp2;

                    Debug.Log(PlayerPrefs.GetInt(i + "HScore"));

                }

            } else {

                PlayerPrefs.SetInt(i + "HScore", tempscore);

                PlayerPrefs.SetString(i + "HScoreName", tempname);

                tempscore = 0;

                tempname = string.Empty;

            }

        }

    }

}
