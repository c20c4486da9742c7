/*
 * When a collider tagged CheckPoint is entered, its name is appended once to a comma-separated
 * PlayerPrefs list, saved, and shown as completed.
 */
using UnityEngine;
using System.Collections;

public class Set_Check_Point : MonoBehaviour {
	public GUIText guitext;
	private string key="Check_Point";
	
	void OnTriggerEnter (Collider other) {
		Debug.Log("Rowan: ");
		if (other.gameObject.tag == "CheckPoint") {
			string CompletedParts =PlayerPrefs.GetString(key);
			string[] arrayOfCompletedParts=CompletedParts.Split(',');
			ArrayList list = new ArrayList(arrayOfCompletedParts);
			
			// A missing key reads as empty, so the first name is stored without a leading comma.
			if((CompletedParts == string.Empty)||(CompletedParts==null)){
				CompletedParts=other.gameObject.name;
			}else if (!list.Contains(other.gameObject.name)){
				CompletedParts= CompletedParts+","+other.gameObject.name;
			}
			PlayerPrefs.SetString(key, CompletedParts);
			PlayerPrefs.Save();
			guitext.text=other.gameObject.name+" Completed";
		}
	}
}
