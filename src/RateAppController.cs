/*
 * Decides whether to offer the rate-the-app window and handles its three buttons, storing each
 * choice in PlayerPrefs as the string "1". Awake registers the static instance and makes sure
 * every key exists. It then starts a coroutine that, one frame later, checks the network only if
 * the stored choices still allow asking. CanShowRateWindow needs both checks to pass, and each
 * callback records its choice and then closes the active window through WindowsController.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Net;


public class RateAppController : MonoBehaviour
{
	
	const string NEVER_ASK_RATE_KEY = "NEVER_ASK_RATE_KEY";
	const string RATE_SUCCESSFULLY_KEY = "RATE_SUCCESSFULLY_KEY";
	const string NEED_ASK_LATER_KEY = "NEED_ASK_LATER_KEY";
	const string LATE_ASK_TO_RATE_DATE_TIME_KEY = "LATE_ASK_TO_RATE_DATE_TIME_KEY";

	const string ANDROID_GAME_URL = "market://details?id=com.example.ivan_and_wolf";

	public static RateAppController instance;
	#region MonoBehaviour
	void Awake ()
	{
		instance = this;
		InitKey (NEVER_ASK_RATE_KEY);
		InitKey (RATE_SUCCESSFULLY_KEY);
		InitKey (NEED_ASK_LATER_KEY);
		InitKey (LATE_ASK_TO_RATE_DATE_TIME_KEY);
		StartCoroutine (DetectInternetConnection ());
	}
	#endregion
	//проверяет наличие подключения к сети
	bool _hasInternetConnection;

	IEnumerator DetectInternetConnection ()
	{
		// Waits one frame so the blocking network request runs after Awake has finished.
		yield return null;

		if (CanShowByPlayerPrefs ()) {
			_hasInternetConnection = HasInternetConnection ();
		}
	}

	public bool CanShowRateWindow ()
	{
		return CanShowByPlayerPrefs () && _hasInternetConnection;
	}

	public bool CanShowByPlayerPrefs ()
	{
		// Asking is blocked after the user has rated or chosen never. After the user chooses
		// later, it stays blocked until at least one full day has passed.
		if (PlayerPrefs.GetString (NEVER_ASK_RATE_KEY).Equals ("1")
		    || PlayerPrefs.GetString (RATE_SUCCESSFULLY_KEY).Equals ("1")
		    || (PlayerPrefs.GetString (NEED_ASK_LATER_KEY).Equals ("1") && !CheckDaysLeft (1))) {
			
			return false;
		}
		return true;
	}

	#region Callbacks
	public void RateAppNow ()
	{
		//выставим ключ оценки пользователем навсегда
		PlayerPrefs.SetString (RATE_SUCCESSFULLY_KEY, "1");
		//откроем ссылку на маркет
		Application.OpenURL (ANDROID_GAME_URL);
		WindowsController.instance.HideActiveWindow ();
	}

	public void AskRateLater ()
	{
		//выставим ключ "спросить позже"
		PlayerPrefs.SetString (NEED_ASK_LATER_KEY, "1");
		//заполним дату, когда пользователь отказался от оценки в пользу "спросить позже"
		PlayerPrefs.SetString (LATE_ASK_TO_RATE_DATE_TIME_KEY, DateTime.Now.ToBinary ().ToString ());
		WindowsController.instance.HideActiveWindow ();
	}

	public void NeverAskRate ()
	{
		PlayerPrefs.SetString (NEVER_ASK_RATE_KEY, "1");
		WindowsController.instance.HideActiveWindow ();
	}
	#endregion


	/// <summary>
	/// Reads the time stored by AskRateLater as DateTime.ToBinary text. TimeSpan.Days counts whole
	/// days, so after 23 hours it gives 0 and a daysCount of 1 returns false.
	/// </summary>
	bool CheckDaysLeft (int daysCount)
	{
		
		//проверяем сколько дней назад была проигнорирована оценка
		long temp = Convert.ToInt64 (PlayerPrefs.GetString (LATE_ASK_TO_RATE_DATE_TIME_KEY));
		DateTime oldDate = DateTime.FromBinary (temp);
		//текущее время
		TimeSpan span = DateTime.Now.Subtract (oldDate);
		if (span.Days >= daysCount) {
			return true;
		}
		return false;
	}

	void InitKey (string key)
	{
		if (!PlayerPrefs.HasKey (key)) {
			// Keys that already exist keep their stored values.
			PlayerPrefs.SetString (key, string.Empty);
		}
	}
		
	bool HasInternetConnection ()
	{
		// The connection counts as working only when the start of the fetched page contains the
		// expected marker text.
		string content = GetHtmlFromUri ("http://google.com");
		if (content == string.Empty) {
			return false;
		}
		if (!content.Contains ("schema.org/WebPage")) {
			return false;
		}
		return true;
	}

	string GetHtmlFromUri (string resource)
	{
		string content = string.Empty;
		HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create (resource);
		try {
			using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse ()) {
				// Only status codes from 200 to 298 are read.
				bool isSuccess = (int)response.StatusCode < 299 && (int)response.StatusCode >= 200;
				if (isSuccess) {
					using (StreamReader streamReader = new StreamReader (response.GetResponseStream ())) {
						// Only the first 80 characters are read. Unfilled slots stay '\0' and are
						// still appended, and any exception makes the method return an empty
						// string.
						char[] cs = new char[80];
						streamReader.Read (cs, 0, cs.Length);
						foreach (char ch in cs) {
							content += ch;
						}
					}
				}
			}
		} catch {
			return string.Empty;
		}
		
		return content;
	}
}
