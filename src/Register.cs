/*
 * Runs a phone registration flow across three panels: Register1 while the number is entered,
 * Register2 for the code, and Register3 on failure. Subscribe or IHaveCode must run first, because
 * they store PhoneNumber, which Confirm and ReferenceGet send. Subscribe requests a code and shows
 * OKConfirm, while IHaveCode sends nothing and shows OKReferenceGet. A successful Confirm or
 * ReferenceGet saves SJ2ReferenceCode, which Start checks so later launches skip registration. The
 * three IEnumerator methods do their work only when started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Register : MonoBehaviour {

	/// <summary>
	/// The constructor assigns defaults here, and values serialized in the inspector replace them.
	/// </summary>
	public string				ServiceURL;
	public string				ConfirmURL;
	public string				ReferenceGetURL;
	public string				ServiceCode;
	public string				ProductCode;
	public GameObject			Register1;
	public GameObject			Register2;
	public GameObject			Register3;
	public Text					PhoneNumberUI;
	public Text					ActivationCodeUI;
	public Text					MpPlaceholder;
	public GameObject			AcPlaceholder;
	public GameObject			OKConfirm;
	public GameObject			OKReferenceGet;
	public InputField			inputField;
	/// <summary>
	/// Stays null until Subscribe or IHaveCode runs.
	/// </summary>
	string						PhoneNumber;
	string						ActivationCode;

	public Register () {
		ServiceURL = "http://{server-ip:server-port}/api/v2/subscription/subscribe";
		ConfirmURL = "http://{server-ip:server-port}/api/v2/subscription/subscribe/confirm";
		ReferenceGetURL = "http://{server-ip:server-port}/api/v2/authentication/reference_code";
		ServiceCode = "100";
		ProductCode = "DAILY100";
	}

	public void Start () {

		// GetString gives an empty string for a missing key, so any stored reference code sends
		// the player straight to the main page.
		if(PlayerPrefs.GetString("SJ2ReferenceCode") != string.Empty)
		{
			Application.LoadLevel("1- MainPage");
			// LoadLevel does not end Start early, so this request with the saved number is still
			// created.
			var statusConfirm		=	new WWW("http://game-stats.example/GamerInitializing.php?from=" + PlayerPrefs.GetString("PlayerPhoneNumber") + "&to=SJ-Android-2");
		}
	}

	public IEnumerator Subscribe () {
		PhoneNumber				=		PhoneNumberUI.text;

		// Only the length is checked, so any 11 characters pass. A wrong length clears the field
		// so that the placeholder message shows.
		if(PhoneNumber == string.Empty)
		{
			MpPlaceholder.text		=	"لطفا شماره همراه خود را وارد کنید";
		}
		else if (PhoneNumber.Length != 11) 
		{
			PhoneNumberUI.text		=	string.Empty;
			MpPlaceholder.text		=	"لطفا شماره همراه خود را با 11 رقم وارد کنید";
		}
		else
		{
			MpPlaceholder.text		=	string.Empty;
			var form				=	new WWWForm();
			form.AddField("user_number",		PhoneNumber);
			form.AddField("service_code",		ServiceCode);
			form.AddField("product_code",		ProductCode);
			var SubscribeResult		=	new WWW(ServiceURL, form);
			// The coroutine resumes once the POST completes.
			yield 					return	SubscribeResult;

			var Result				=	new UnityScript.Lang.Array();
			// Each comma-separated piece keeps the text after its first :" minus the closing
			// quote, or minus the quote and brace for the last piece. For
			// {"status":"0","ref":"abc"}, the first piece gives TakePoint 11 and length 13-12=1,
			// so "0", then the last gives "abc". Values must not contain commas.
			var ResultValues		=	SubscribeResult.text.Split(',');

			for(int I = 0; I < ResultValues.Length; I++)
			{
				var TakePoint			=	ResultValues[I].IndexOf(":\"") + 2;

				if(I == ResultValues.Length - 1)
					Result.Push(ResultValues[I].Substring(TakePoint, ResultValues[I].Length - (TakePoint + 2)));
				else
					Result.Push(ResultValues[I].Substring(TakePoint, ResultValues[I].Length - (TakePoint + 1)));
			}

			// Either no transport error or a first value of "0" advances to the code panel with
			// OKConfirm shown.
			if(string.IsNullOrEmpty(SubscribeResult.error) || "0".Equals(Result[0]))
			{
				Register2.SetActive(true);
				OKConfirm.SetActive(true);
				OKReferenceGet.SetActive(false);
				Register1.SetActive(false);
			}
			else
			{
				Register3.SetActive(true);
				Register2.SetActive(false);
				Register1.SetActive(false);
			}
		}
	}

	public IEnumerator Confirm () {
		ActivationCode			=		ActivationCodeUI.text;

		if (ActivationCode == string.Empty)
		{
			AcPlaceholder.SetActive(true);
			print("User Didn't Enter The Activate Code!");
			inputField.Select();
			inputField.ActivateInputField();
		}
		else 
		{
			// WWW starts this request on construction. It is awaited only on success, right before
			// the scene change.
			var StatusConfirm		=	new WWW("http://game-stats.example/GamerInitializing.php?from=" + PhoneNumberUI.text + "&to=SJ-Android-2");

			// The number and a random ID from 0 to 99999998 are saved before the server replies,
			// so they remain even if confirmation fails.
			PlayerPrefs.SetString("PlayerPhoneNumber", PhoneNumberUI.text);
			PlayerPrefs.SetInt("PlayerID", Random.Range(0, 99999999));
			var form				=	new WWWForm();
			form.AddField("user_number",			PhoneNumber);
			form.AddField("service_code",			ServiceCode);
			form.AddField("product_code",			ProductCode);
			form.AddField("pin",					ActivationCode);
			var ConfirmResult		=	new WWW(ConfirmURL, form);
			yield 					return	ConfirmResult;

			var ConfirmResults		=	new UnityScript.Lang.Array();
			var Results				=	ConfirmResult.text.Split(',');

			for(int I = 0; I < Results.Length; I++)
			{
				var TakePoint			=	Results[I].IndexOf(":\"") + 2;

				if(I == Results.Length - 1)
					ConfirmResults.Push(Results[I].Substring(TakePoint, Results[I].Length - (TakePoint + 2)));
				else
					ConfirmResults.Push(Results[I].Substring(TakePoint, Results[I].Length - (TakePoint + 1)));
			}

			// Both conditions must hold here. The third parsed value becomes the reference code
			// that Start looks for.
			if(string.IsNullOrEmpty(ConfirmResult.error) && "0".Equals(ConfirmResults[0]))
			{
				PlayerPrefs.SetString("SJ2ReferenceCode", ConfirmResults[2].ToString());

				yield 				return	StatusConfirm;

				Application.LoadLevel("1- MainPage");
			}
			else
			{
				Register3.SetActive(true);
				Register2.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Mirrors Confirm but sends the number, codes and pin as a GET query string. On an empty code
	/// it shows the hint without refocusing the input.
	/// </summary>
	public IEnumerator ReferenceGet () {
		ActivationCode			=		ActivationCodeUI.text;

		if (ActivationCode == string.Empty)
		{
			AcPlaceholder.SetActive(true);
			print("User Didn't Enter The Activate Code!");
		}
		else 
		{
			var StatusConfirm		=	new WWW("http://game-stats.example/GamerInitializing.php?from=" + PhoneNumberUI.text + "&to=SJ-Android-2");

			PlayerPrefs.SetString("PlayerPhoneNumber", PhoneNumberUI.text);
			PlayerPrefs.SetInt("PlayerID", Random.Range(0, 99999999));
			var url					=	"?user_number=" + PhoneNumber + "&service_code=" + ServiceCode + "&product_code=" + ProductCode + "&pin=" + ActivationCode;
			var ResultReferenceGet	=	new WWW(ReferenceGetURL + url);
			yield 					return	ResultReferenceGet;

			print (ResultReferenceGet.text);

			var ConfirmResults		=	new UnityScript.Lang.Array();
			var Results				=	ResultReferenceGet.text.Split(',');

			for(int I = 0; I < Results.Length; I++)
			{
				var TakePoint			=	Results[I].IndexOf(":\"") + 2;

				if(I == Results.Length - 1)
					ConfirmResults.Push(Results[I].Substring(TakePoint, Results[I].Length - (TakePoint + 2)));
				else
					ConfirmResults.Push(Results[I].Substring(TakePoint, Results[I].Length - (TakePoint + 1)));
			}

			if(string.IsNullOrEmpty(ResultReferenceGet.error) && "0".Equals(ConfirmResults[0]))
			{
				PlayerPrefs.SetString("SJ2ReferenceCode", ConfirmResults[2].ToString());

				yield 				return	StatusConfirm;

				Application.LoadLevel("1- MainPage");
			}
			else
			{
				Register3.SetActive(true);
				Register2.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Applies Subscribe's number checks but sends no request, going straight to the code panel
	/// with OKReferenceGet shown instead of OKConfirm.
	/// </summary>
	public void IHaveCode () {
		PhoneNumber				=		PhoneNumberUI.text;

		if(PhoneNumber == string.Empty)
		{
			MpPlaceholder.text		=	"لطفا شماره همراه خود را وارد کنید";
		}
		else if (PhoneNumber.Length != 11) 
		{
			MpPlaceholder.text		=	"لطفا شماره همراه خود را با 11 رقم وارد کنید";
			inputField.text			=	string.Empty;
		}
		else
		{
			MpPlaceholder.text		=	string.Empty;
			Register1.SetActive(false);
			Register2.SetActive(true);
			OKConfirm.SetActive(false);
			OKReferenceGet.SetActive(true);
		}
	}

	public void Main () {
	}
}
