using UnityEngine;
using UnityEngine.UI;

public class BGCanvasScript : MonoBehaviour {

	public Image img1;

	public Sprite[] imgpool = new Sprite[10];

	// Use this for initialization
	void Start () {
		int pool = 0;
		// Picks the background sprite index from the current chapter value; for example, chapter 8
		// shows imgpool[6], and any unlisted chapter falls back to index 9, the same as chapter 1.
		switch(Stat.cchap){
			case 1:pool = 9;break;
			case 3:pool = 8;break;
			case 5:pool = 0;break;
			case 6:pool = 1;break;
			case 8:pool = 6;break;
			case 10:pool = 2;break;
			case 12:pool = 4;break;
			case 15:pool = 7;break;
			case 17:pool = 3;break;
			case 19:pool = 5;break;
			default:pool = 9;break;
		}
		// imgpool needs at least ten entries here, since indices up to 9 are used.
		img1.sprite = imgpool[pool];
	}
}
