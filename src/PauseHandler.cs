/*
 * Pauses the game while its panel is active: enabling it sets the time scale to 0 and disabling it
 * restores 1. Its buttons toggle the saved audio flag, resume play, reload the current scene or
 * return to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour
{
    void OnEnable()
    {
        Time.timeScale = 0;
    }
    void OnDisable()
    {
        Time.timeScale = 1;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnVolumeButtonClick()
    {
        // Only flips the stored flag, e.g. 1 becomes 0, and an unset key reads as 0 and becomes 1.
        // The listener volume changes only on resume or retry.
        PlayerPrefs.SetInt("Audio", PlayerPrefs.GetInt("Audio") == 1 ? 0 : 1);
    }

    public void OnResumeClick()
    {
        Time.timeScale = 1;
        // Deactivating the panel runs OnDisable, which also sets the time scale to 1.
        this.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Audio") == 1)
        {
            Audio.instance.VehicleSound.volume = 1;
            AudioListener.volume = 1;
        }
    }
    public void OnRetryClick()
    {
        if (PlayerPrefs.GetInt("Audio") == 1)
        {

            AudioListener.volume = 1;
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void OnHomeClick()
    {
        // Sets full volume regardless of the saved flag; MenuHandler.Start then reapplies the
        // flag.
        AudioListener.volume = 1;
        SceneManager.LoadScene("menu");
    }

    public void MoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }
}
