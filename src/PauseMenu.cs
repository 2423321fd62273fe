/*
 * Pause overlay. Start sets PlayerPrefs "Music" to 0 and calls BgMusic. Each button sets "Music"
 * back to 1, restores Time.timeScale and clears the pause flag. Replay and Home also show an
 * interstitial, reset the enemy count, clear the round flags, and then reload the current scene or
 * load Scene01.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{

    soundManager _refsoundManager;
    // Use this for initialization
    void Start()
    {
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        PlayerPrefs.SetInt("Music", 0);
        if (_refsoundManager != null)
        {
            _refsoundManager.BgMusic();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only unpauses; the failed, completed and started flags stay as they are.
    /// </summary>
    public void ResumeButton()
    {

        Time.timeScale = 1;
        GameRecord.gamePaused = false;
        PlayerPrefs.SetInt("Music", 1);
        if (_refsoundManager != null)
        {
            _refsoundManager.BgMusic();
        }
        Destroy(gameObject);
    }

    public void Replay()
    {
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        // The enemy count is SelectedLevel × 5, so level 4 gives 20.
        GameRecord.tolalEnemies = GameRecord.SelectedLevel * 5;
        // Destroy takes effect at the end of the frame, so ResetValues and the reload below still
        // run.
        Destroy(gameObject);
        ResetValues();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeButton()
    {
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        GameRecord.GamePlayed = true;
        GameRecord.tolalEnemies = GameRecord.SelectedLevel * 5;
        GameRecord.LevelInvoked = 1;
        ResetValues();
        Application.LoadLevel("Scene01");
    }

    /// <summary>
    /// Clears every round flag, including gameStarts, so the loaded scene begins unstarted and
    /// unpaused.
    /// </summary>
    void ResetValues()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Music", 1);
        if (_refsoundManager != null)
        {
            _refsoundManager.BgMusic();
        }
        GameRecord.gamePaused = false;
        GameRecord.gameFailed = false;
        GameRecord.gameCompleted = false;
        GameRecord.gameStarts = false;
    }
}
