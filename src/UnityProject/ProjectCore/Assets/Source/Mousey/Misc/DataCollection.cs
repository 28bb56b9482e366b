using UnityEngine;
using System.Collections;

public class DataCollection : MonoBehaviour {
	
	// login items //
	[SerializeField]
	private int id;
	[SerializeField]
	private string name;
	// url to post the data
	string loginURL = "http://data-collection.example/login.php";

	// Use this for initialization
	void Start () {
		StartCoroutine(HandleLogin());
	}

	IEnumerator HandleLogin(){
		// create form
		WWWForm form = new WWWForm();
		// add items to form to post
		form.AddField("id", id);
		form.AddField("name", name);
		// Fire data off to url
		WWW www = new WWW(loginURL, form);

		// Yielding waits for the request to finish. The error is logged if there is one; otherwise
		// the response text is logged.
		yield return www;
		if (!string.IsNullOrEmpty(www.error)){
			print (www.error);
		} else {
			print (www.text);
		}
		}
	}
