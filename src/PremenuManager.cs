/*
 * Runs the pre-menu screen, fading out a background and fading in a front image, then moves to the
 * last played level, which is at least level 2. Without a cross-promo panel, it allows skipping
 * after 2 seconds and advances on its own after 5. With the panel, it opens the panel and waits
 * for SetReadyToSkip to allow skipping and start the 5 second countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using hdoplatform.domain;
using UnityEngine.SceneManagement;

public class PremenuManager : MonoBehaviour
{
	public GameObject activityIndicator;
	public GameObject frontImage;
	public GameObject frontBackground;
	public Text storyText;
	public GameObject crossPromoPanel;

	float alpha = 0;
	float scale = 0;
	bool press = false;
	bool readyToSkip = false;

    void Start()
    {
        HdoUtils.HdoDebugOut("TIMETRAP PremenuManager : Start");
		StartCoroutine(MoveToCenter());

		if (crossPromoPanel != null)
		{
			crossPromoPanel.SetActive(true);
			crossPromoPanel.GetComponent<PanelFadeAnimationScript>().openPanel = true;
		}
		else
		{
			StartCoroutine(ReadyToSkip());
			StartCoroutine(WaitTimeBeforeLoadNextScene());
		}
    }

	void Update()
	{
		//we want to catch release of the fire button.
		if (Input.GetButtonDown("Fire1"))
		{
			if (readyToSkip)
			{
				press = true;
				// Cancels the 5 s auto-advance so the level is not loaded twice.
				StopAllCoroutines();
				StartCoroutine(LoadNextScene());
			}
		}
	}

	void OnApplicationQuit() 
	{
		HdoUtils.HdoDebugOut("***** PremenuManager:OnApplicationQuit");
		StopAllCoroutines();
	}

	/// <summary>
	/// Each call starts its own 5 s countdown, whatever value is passed.
	/// </summary>
	public void SetReadyToSkip(bool value)
	{
		readyToSkip = value;
		StartCoroutine(WaitTimeBeforeLoadNextScene());
	}

	IEnumerator LoadNextScene()
	{
		activityIndicator.SetActive(true);

		yield return new WaitForSeconds(0.1f);

		// Values below 2 are raised to 2, and the raised value is stored back on AppController.
		if (AppController.Instance.LastPlayedLevel < 2)
		{
			AppController.Instance.LastPlayedLevel = 2;
		}
		AppController.Instance.MoveToLevel (AppController.Instance.LastPlayedLevel, false);
	}

	IEnumerator ReadyToSkip()
	{
		yield return new WaitForSeconds(2.0f);
		readyToSkip = true;
	}

	IEnumerator WaitTimeBeforeLoadNextScene()
	{
		yield return new WaitForSeconds(5.0f);
		StartCoroutine(LoadNextScene());
	}

	IEnumerator MoveToCenter()
	{
		Image backgroundI = frontBackground.GetComponent<Image>();
		RectTransform imageRT = frontImage.GetComponent<RectTransform>();
		Image imageI = frontImage.GetComponent<Image>();

		alpha = 1;
		// Alpha drops by frame time, so the background fades from opaque over about one second. A
		// press ends the fade early.
		while (!press && backgroundI.color.a > 0)
		{
			if (alpha > 0)
			{
				alpha -= Time.deltaTime;
			}

			Color lastcolor = backgroundI.color;
			backgroundI.color = new Color(lastcolor.r, lastcolor.g, lastcolor.b, alpha);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		yield return new WaitForSeconds(Time.deltaTime);

		alpha = 0;
		// The image alpha climbs from 0 to 2, which takes about two seconds.
		while (!press && alpha<2)
		{
			if (alpha <= 2.0f)
			{
				alpha += Time.deltaTime;
			}
			Color lastcolor = imageI.color;
			imageI.color = new Color(lastcolor.r, lastcolor.g, lastcolor.b, alpha);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		yield return new WaitForSeconds(Time.deltaTime);

	}

}
