/*
 * Picks a localization code from the device's system language and passes it to the
 * SmartLocalization LanguageManager, then serves localized strings and textures through the static
 * Instance. GetString and GetImage repeat the language setup when they are called before Awake has
 * run. GetString falls back to the key itself when the stored text is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using System;

public class LanguageController : MonoBehaviour
{
	public static LanguageController Instance;

	private string lang;

	private static Dictionary<string, int> df;

    void Awake()
	{
		// Other components read Instance, so this Awake must run before their first lookups.
		Instance = this;

		CheckLanguage();

		if (lang != null) {
			LanguageManager.Instance.ChangeLanguage (lang);
		}
	}

	// Use this for initialization
	void Start() 
	{
	}

	public string GetLanguage()
	{
		return lang;
	}

	void CheckLanguage()
	{

        //https://docs.unity3d.com/ScriptReference/SystemLanguage.html UnityEngine.Application.systemLanguage
        lang = Application.systemLanguage.ToString();
        //http://www.i18nguy.com/unicode/language-identifiers.html
        switch(lang) { 
            case "Russian":
                lang = "ru"; 
                break;
            case "English":
                lang = "en"; 
                break;
            case "French":
                lang = "fr"; 
                break;
            case "German":
                lang = "de"; 
                break;
            case "Italian":
                lang = "it"; 
                break;
            case "Japanese":
                lang = "ja"; 
                break;
            case "Korean":
                lang = "ko"; 
                break;
            case "Portuguese":
                lang = "pt"; 
                break;
            case "Spanish":
                lang = "es"; 
                break;
            case "Ukrainian":
                lang = "uk"; 
                break;
			case "Dutch":
				lang = "nl";
				break;
			case "ChineseTraditional":
				lang = "zh-CHT";
				break;
            case "Chinese":
			case "ChineseSimplified":
				lang = "zh-CHS";
				break;
			// Any unlisted system language falls back to English, so lang is never null after this
			// method runs.
			default:
				lang = "en";
				break;
        }

		HdoUtils.HdoDebugOut ("TIMETRAP LanguageController : systemLanguage - " + Application.systemLanguage.ToString () + " | lang - " + lang);
	}

    //Helper methods
    public string GetString(string key)
    {
		if (lang == null) {
			CheckLanguage();
			if (lang != null) {
				SmartLocalization.LanguageManager.Instance.ChangeLanguage(lang);
			}
		}

		// A missing key returns "wrong key" only in debug builds; release builds go on to
		// GetTextValue.
		if (!LanguageManager.Instance.HasKey(key) && Debug.isDebugBuild)
		{
			Debug.LogWarning ("Exeption: key " + key + " doesn't exists");
			return "wrong key";
		}
        string localizedText = LanguageManager.Instance.GetTextValue(key);
		if (string.IsNullOrEmpty(localizedText))
        {
            return key;
        }
		
		// For Japanese and Chinese, a space is added after each full-width comma, ideographic full
		// stop and enumeration comma. The full-width comma also becomes an ASCII comma, so "a，b"
		// becomes "a, b".
		if (lang.Equals ("ja") || lang.Equals ("zh-CHT") || lang.Equals ("zh-CHS")) {
			localizedText = localizedText.Replace ("，", ", ");
			localizedText = localizedText.Replace ("。", "。 ");
			localizedText = localizedText.Replace ("、", "、 ");
		}
		return localizedText;
    }

    public UnityEngine.Texture GetImage(string key)
    {
		if (lang == null) {
			CheckLanguage();
			if (lang != null) {
				SmartLocalization.LanguageManager.Instance.ChangeLanguage(lang);
			}
		}

		return LanguageManager.Instance.GetTexture(key);
    }

}
