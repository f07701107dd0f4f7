/*
 * Shows the story text for the level being loaded, then loads that level after 20 seconds, or
 * earlier on a Fire1 press once a 2 second guard has passed. A press plays a click, stops both
 * timers and loads through a short coroutine that first shows the activity indicator. A request to
 * load the active scene again goes to MainMenu instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using hdoplatform.domain;
using UnityEngine.SceneManagement;

public class LoadScreenController : MonoBehaviour {
    public GameObject image;
    public GameObject activityIndicator;
    public GameObject storyText;
    Text textScript;

    bool press = false;
    bool readyToSkip = false;

    void Awake()
    {
        StartCoroutine(OpenLevelCoroutine());
        StartCoroutine(ReadyToSkip());
        SetStoryText();
    }

    // Update is called once per frame
    void Update()
    {
        //we want to catch release of the fire button.
        if (Input.GetButtonDown("Fire1"))
        {
            if (readyToSkip)
            {
                press = true;
                PlayClick();
                // Stopping all coroutines cancels the 20 s auto-load, so the scene is not loaded
                // twice.
                StopAllCoroutines();
                StartCoroutine(LoadNextScene());
            }
        }//if fire has been released
    }//update

    public void SetStoryText() 
    {
        string story = string.Empty;
        textScript = storyText.GetComponent<Text>();

        // Story keys are offset by two from the build index: LevelToLoad 5 reads "Level3text".
        string currLetter = "Level" + (AppController.Instance.LevelToLoad - 2).ToString();
        // With 10 scenes in the build, LevelToLoad 8 shows its story, while 9, the last index,
        // shows the end message.
        if (AppController.Instance.LevelToLoad + 1 < SceneManager.sceneCountInBuildSettings)
        {
            story = LanguageController.Instance.GetString(currLetter+"text");
        }
        else
        {
            story = LanguageController.Instance.GetString("common_message_end");
        }

        textScript.text = story;
    }

    IEnumerator OpenLevelCoroutine()
    {
        yield return new WaitForSeconds(20f);
        Handheld.StartActivityIndicator();

        if (AppController.Instance.LevelToLoad != SceneManager.GetActiveScene().buildIndex)
            SceneManager.LoadScene(AppController.Instance.LevelToLoad);
        else if (AppController.Instance.LevelToLoad == SceneManager.GetActiveScene().buildIndex)
            SceneManager.LoadScene("MainMenu");
        else
            SceneManager.LoadScene("MainMenu");
    }

    IEnumerator ReadyToSkip()
    {
        yield return new WaitForSeconds(2.0f);
        readyToSkip = true;
    }

    IEnumerator LoadNextScene()
    {
        activityIndicator.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        if (AppController.Instance.LevelToLoad != SceneManager.GetActiveScene().buildIndex)
            SceneManager.LoadScene(AppController.Instance.LevelToLoad);
        else
            SceneManager.LoadScene("MainMenu");
    }

    public void PlayClick()
    {
        // Volume is applied before each play so it follows the current setting.
        GetComponent<AudioSource>().volume = AppController.Instance.SoundVolume;
        GetComponent<AudioSource>().Play();

    }
}//class
