/*
 * Holds the score, highscore, coins and shop item flags for the scene, loaded from PlayerPrefs in
 * Awake and written back as they change. Other scripts reach it through the static GM. Scoring
 * runs through setScore, which may raise the highscore and award coins. Every scene change reloads
 * scene 0; on unload OnDisable zeroes the score unless a finished rewarded video set rewardquit
 * first.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameManager : MonoBehaviour {
    /// <summary>
    /// Awake overwrites this, so the most recently awakened instance is the one other scripts read.
    /// </summary>
    public static gameManager GM;
    public GameObject dumbell;
    Vector3 dumbellStartPosition;

    public int coinCount;
    public int highscore;
    public int score;

    public limbcontroller left;
    public limbcontroller right;

    public bool gameover;
    public bool rewardquit;

    public List<shopItem> items = new List<shopItem>();

    void Awake()
    {
        GM = this;
        getCoinCount();
        getHighscore();
        getScore();
        // PlayerPrefs.GetInt returns 0 for a missing key, so an item is active only when its name
        // was stored as exactly 1.
        foreach (shopItem item in items) { item.active = PlayerPrefs.GetInt(item.name) == 1; }
        dumbellStartPosition = dumbell.transform.position;
    }

    private void Update()
    {
        // During the first two seconds after startup, any loaded score is reset and the 0 is
        // persisted.
        if(Time.realtimeSinceStartup < 2)
        {
            if(score > 0)
            {
                setScore(0);
            }
            
        }

        if (Input.GetKeyUp(KeyCode.Space))
        {
            ShowRewardedVideo();
        }
    }

    public void ShowRewardedVideo()
    {
        var options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = HandleShowResult;

        UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a finished video sets rewardquit before the reload, which keeps the score; a
        // skipped or failed video reloads without the flag.
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
            refreshLevel();
            Debug.Log("Video completed - Offer a reward to the player");


        }
        else if (result == UnityEngine.Advertisements.ShowResult.Skipped)
        {
            resetLevel();
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Failed)
        {
            resetLevel();
            Debug.LogError("Video failed to show");
        }
    }

    void getCoinCount()
    {
        coinCount = PlayerPrefs.GetInt("coins");
    }

    void getHighscore()
    {
        highscore = PlayerPrefs.GetInt("highscore");
        // A stored highscore below 10, for example 3, is raised to 10 and saved.
        if(highscore < 10)
        {
            highscore = 10;
            PlayerPrefs.SetInt("highscore", 10);
        }
    }

    void getScore()
    {
        score = PlayerPrefs.GetInt("score");
    }

    public void setCointCount()
    {
        PlayerPrefs.SetInt("coins", coinCount);
    }

    void setHighscore()
    {
        highscore = score;
        PlayerPrefs.SetInt("highscore", highscore);
    }

	public void setScore(int newscore)
    {
        score = newscore;
        PlayerPrefs.SetInt("score", newscore);
        // Score 11 with highscore 10 raises the highscore to 11, after which the two are equal and
        // 2 coins are added; a score below the highscore earns nothing.
        if(score >= highscore)
        { setHighscore(); }

        if(score == highscore)
        {
            coinCount += 2;
            setCointCount();
        }
    }

    public void OnApplicationQuit()
    {
        setCointCount();
    }

    //Items
    public shopItem buyItem(shopItem item)
    {
        item.setActive(true);
        return item;
    }
	//Note: I try to call both refresh levell and the overly important rewardquit
	//bool, which invloves the seriazlied data on the script. Why would it be on the script
	//instead of on the player class? Simple! The player controls it, but it is not united with player!!!
	//Once the player refreshes the screen even if he radomly quits, the bool still  exists!!!!
    public void setGameover()
    {
        SceneManager.LoadScene(0);
    }

    void refreshLevel()
    {
        rewardquit = true;
        SceneManager.LoadScene(0);
    }

    public void resetLevel()
    {
        SceneManager.LoadScene(0);
    }

    public void OnDisable()
    {
        // Runs as the scene unloads, so every reload except the rewarded one clears the saved
        // score.
        if(!rewardquit) { setScore(0); }
    }
}
