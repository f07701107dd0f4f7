/*
 * On Awake, puts the localized replay prompt into the Text on ScoreMessage and then deactivates
 * that object. The other referenced objects are not used by this code.
 */
using UnityEngine;
using UnityEngine.UI;
using hdoplatform.domain;

public class EndScreenResiser : MonoBehaviour {
    public GameObject Panel;
    public GameObject InterfaceGO;
    public GameObject Stars;
    public GameObject Score;
    public GameObject ScoreMessage;
    public GameObject ButtonReplay;
    public GameObject ButtonNext;
    public GameObject ButtonMenu;

    void Awake()
    {
         ResizeDialog();
    }

    //**************************************Resize methods
    void ResizeDialog()
    {
        Text message = ScoreMessage.GetComponent<Text>();
        // LanguageController.Instance is assigned in that component's Awake, which must already
        // have run or this line throws.
        string text = LanguageController.Instance.GetString("replay_prompt_msg");
        message.text = text;
        ScoreMessage.SetActive(false);
    }
}   //closing class
