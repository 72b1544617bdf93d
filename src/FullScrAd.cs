/*
 * Shows a full-screen promotion with a close button; closing it or pressing Escape loads scene
 * currentLevel+1, which is the scene Levels maps to the current level.
 */
using UnityEngine;

public class FullScrAd : MonoBehaviour {
	
	public GUIStyle gsf,gse;
	
	private float fwidth = 800;
	private float fheight = 440;
	
	private float ewidth = 40;
	private float eheight = 40;
	
	
	// Use this for initialization
	void Start () {
		// All four sizes scale by the width ratio only, so the promotion keeps its 800 by 440
		// shape.
		fwidth*=Screen.width/Menu.scrWidth;
		ewidth*=Screen.width/Menu.scrWidth;
		fheight*=Screen.width/Menu.scrWidth;
		eheight*=Screen.width/Menu.scrWidth;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(GameControl.currentLevel+1);
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width-ewidth,0,ewidth,eheight),string.Empty,gse))
		{
			Application.LoadLevel(GameControl.currentLevel+1);
		}
		
		if(GUI.Button(new Rect(0,eheight,fwidth,fheight),string.Empty,gsf))
		{
			string url="market://details?id=com.jalnolor.racing";
			Application.OpenURL(url);
		}
	}
}
