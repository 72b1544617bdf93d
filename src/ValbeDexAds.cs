/*
 * Draws two image buttons along the bottom of the screen, each opening the same store page, with
 * sizes scaled from the 800 by 480 layout.
 */
using UnityEngine;


public class ValbeDexAds : MonoBehaviour {
	
	public GUIStyle gs1,gs2,gs3,gs4,gs5,gs6;
	
	public Texture2D ad1Texture;
	public Texture2D ad2Texture;
	public Texture2D ad3Texture;
	public Texture2D ad4Texture;
	public Texture2D ad5Texture;
	public Texture2D ad6Texture;
	
	public float adWidth=256f;
	public float adHeight=96f;
	public float ad2Width=96f;
	public float ad2Height=96f;
	
	public string ad1Str;
	public string ad2Str;
	public string ad3Str;
	public string ad4Str;
	public string ad5Str;
	public string ad6Str;
	
	
	private Rect ad1Pos;
	private Rect ad2Pos;
	private Rect ad3Pos;
	private Rect ad4Pos;
	private Rect ad5Pos;
	private Rect ad6Pos;
	// Use this for initialization
	void Start () {
	// Sizes scale per axis; on a 1600 by 960 screen the wide banner becomes 512 by 192.
	adWidth*=Screen.width/Menu.scrWidth;
	adHeight*=Screen.height/Menu.scrHeight;
	ad2Width*=Screen.width/Menu.scrWidth;
	ad2Height*=Screen.height/Menu.scrHeight;
		
	// The square button sits 40 pixels in from the left, flush with the bottom; the wide one is
	// centred horizontally on the bottom edge.
	ad1Pos = new Rect(40,Screen.height-ad2Height,ad2Width,ad2Height);
	ad2Pos = new Rect(Screen.width/2-adWidth/2,Screen.height-adHeight,adWidth,adHeight);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		

		if(GUI.Button(ad1Pos,string.Empty,gs1))
		{
			string url ="market://details?id=com.lanvetec.carparking3d";
			Application.OpenURL(url);	
		}
		if(GUI.Button(ad2Pos,string.Empty,gs2))
		{
			string url ="market://details?id=com.lanvetec.carparking3d";
			Application.OpenURL(url);	
		}
	}
}
