/*
 * Drives a rating popup made of a rate panel and an email panel. Each action plays an enter or
 * exit animation, and shouldClose on the rate panel's popUpEvent decides what its closeAdvEvent
 * hides: false hides just that panel, true hides the whole popup. doRate opens the store page, and
 * doEmail opens a mail draft built by SendEmail.
 */
using UnityEngine;

public class popupScript : MonoBehaviour {

	public GameObject ratePanel;
	public GameObject emailPanel;
	public string appID = "com.example.[GAME TITLE]";
	public string supportEmail = "support@studio.example";
	public string subjectEmail = "What I think of [GAME NAME]";
	public string bodyEmail = string.Empty;

	// Use this for initialization
	void Start () {

		this.gameObject.SetActive(false);		
	}
	
	public void initPopup(){

		this.transform.position = new Vector3();
		this.gameObject.SetActive(true);

		ratePanel.SetActive(true);
		emailPanel.SetActive(false);

		// Reset so that leaving through emailPopup hides only the rate panel while the email panel
		// stays up.
		ratePanel.GetComponent<popUpEvent>().shouldClose = false;
		ratePanel.animation.Play("anim_rate_enter");
	}

	public void emailPopup(){
		
		soundHandler.myInstance.button.Play();

		emailPanel.SetActive(true);
		ratePanel.animation.Play("anim_rate_out");
		emailPanel.animation.Play("anim_rate_enter");
	}

	
	public void closeRate(){
		soundHandler.myInstance.button.Play();

		ratePanel.GetComponent<popUpEvent>().shouldClose = true;
		ratePanel.animation.Play("anim_rate_out");
	}
	
	public void doRate(){
		Application.OpenURL("market://details?id=" + appID + "#rate");

		ratePanel.GetComponent<popUpEvent>().shouldClose = true;
		ratePanel.animation.Play("anim_rate_out");
	}

	public void doEmail(){

		SendEmail();

		emailPanel.animation.Play("anim_rate_out");
	}

	public void cancelEmail(){
		
		soundHandler.myInstance.button.Play();

		emailPanel.animation.Play("anim_rate_out");
	}

	void SendEmail()
	{
		string email      = supportEmail;
		string subject    = MyEscapeURL(subjectEmail);
		string body       = MyEscapeURL(bodyEmail);
		
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
