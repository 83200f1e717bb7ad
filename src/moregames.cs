/*
 * Opens a store search for the publisher's apps, retrying with a web store page if that call
 * throws.
 */
using UnityEngine;

public class moregames : MonoBehaviour{

public GameObject moregamesbtn;

	public void OnPress(){

		print(" More games!");
		try{
			Application.OpenURL("market://search?q=pub:QuasaNia");
		}catch{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=QuasaNia");
		}
	}
}
