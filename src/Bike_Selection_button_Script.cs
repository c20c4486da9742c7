/*
 * Makes a GUI-texture button grow to the press scale while the first touch, or the left mouse
 * button in the Windows editor, is down over it, and shrink back to normal on release. Each frame,
 * Update picks the target scale from the input phase and passes it, with the pointer position, to
 * checkHitImage.
 */
using UnityEngine;

public class Bike_Selection_button_Script : MonoBehaviour {

	private bool playOnce;
	public Vector3 normal, press;
	private RuntimePlatform platform = Application.platform;

	void Start () {
	
	}

	void Update () {

		if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
			if (Input.touchCount > 0) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {

						playOnce = false;
						checkHitImage (Input.GetTouch (0).position, press);
				
					}
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						checkHitImage (Input.GetTouch (0).position, press);
					}
					if (Input.GetTouch (0).phase == TouchPhase.Ended) {
						checkHitImage (Input.GetTouch (0).position, normal);
					}
				}
			}

			else if (platform == RuntimePlatform.WindowsEditor) {
			if(Input.GetMouseButtonDown(0)){
				
				playOnce = false;
				checkHitImage(Input.mousePosition, press);
				
			}
			if(Input.GetMouseButton(0)){
				checkHitImage(Input.mousePosition,press);
			}
			if(Input.GetMouseButtonUp(0)){
				checkHitImage(Input.mousePosition, normal);
			}

			}
		}
		
		
		
		/// <summary>
		/// A miss always restores normal, so dragging off the button shrinks it even while it is
		/// still held.
		/// </summary>
		private void checkHitImage(Vector2 position, Vector3 size){
		if (guiTexture.HitTest(position)){
			transform.localScale =  size;
		} else {
			transform.localScale = normal;
		}
	}
}
