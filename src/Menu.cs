/*
 * Main menu: it stores each level's countdown in PlayerPrefs, places five buttons in a column
 * right of centre scaled from an 800 by 480 layout, and holds the sound flag and reference size
 * that other screens read. Start opens the level grid, Free Mode jumps straight to level 31, Rate
 * opens a store page, and Quit or Escape exits.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	
	/// <summary>
	/// Static, so it survives scene loads; GameControl reads it at level start to set the car and
	/// crash sound volumes to 1 or 0.
	/// </summary>
	public static bool soundState = true;
	private string soundButtonName="Sound:On";
	/// <summary>
	/// Reference screen size; screens multiply widths by Screen.width/scrWidth and heights by
	/// Screen.height/scrHeight, a float division because these are floats.
	/// </summary>
	public static float scrWidth =800f;
	public static float scrHeight =480f;
	
	public float startWidth;
	public float startHeight;
	Rect startPosition;
	public float rateWidth;
	public float rateHeight;
	Rect ratePosition;
	public float soundWidth;
	public float soundHeight;
	Rect soundPosition;
	public float quitWidth;
	public float quitHeight;
	Rect quitPosition;
	Rect freePosition;
	
	public GUIStyle gsButton;

	// Use this for initialization
	void Start () {
		

		//Baðarýlmasý daha uygundur
		PlayerPrefs.SetInt("1",50);
		// Key N holds the countdown in seconds for level N, read by GameControl as topTime with a
		// default of 50; these writes run on every Start and overwrite stored values.
		PlayerPrefs.SetInt("2",50);
		PlayerPrefs.SetInt("3",50);
		PlayerPrefs.SetInt("4",50);
		PlayerPrefs.SetInt("5",55);
		PlayerPrefs.SetInt("6",60);
		PlayerPrefs.SetInt("7",70);
		PlayerPrefs.SetInt("8",70);
		PlayerPrefs.SetInt("9",75);
		
		PlayerPrefs.SetInt("10",80);
		PlayerPrefs.SetInt("11",85);
		PlayerPrefs.SetInt("12",85);
		PlayerPrefs.SetInt("13",95);
		PlayerPrefs.SetInt("14",50);
		PlayerPrefs.SetInt("15",75);
		PlayerPrefs.SetInt("16",60);
		PlayerPrefs.SetInt("17",75);
		PlayerPrefs.SetInt("18",85);
		PlayerPrefs.SetInt("19",80);
		
		PlayerPrefs.SetInt("20",80);
		PlayerPrefs.SetInt("21",80);
		PlayerPrefs.SetInt("22",90);
		PlayerPrefs.SetInt("22",80);
		PlayerPrefs.SetInt("23",90);
		PlayerPrefs.SetInt("24",100);
		PlayerPrefs.SetInt("25",80);
		PlayerPrefs.SetInt("26",80);
		PlayerPrefs.SetInt("27",100);
		PlayerPrefs.SetInt("28",100);
		
		PlayerPrefs.SetInt("29",110);
		PlayerPrefs.SetInt("30",250);
		
		// Free mode, level 31, gets a countdown too large to run out in play.
		PlayerPrefs.SetInt("31",250000000);
		
		startWidth*=Screen.width/scrWidth;
		startHeight*=Screen.height/scrHeight;
		
		// Screen.width/3 is integer division, so on an 800-wide screen it gives 266 and x becomes
		// 558.6, about 70% across.
		startPosition = new Rect(Screen.width/3*2.1f,-10+Screen.height/2-2*startHeight,startWidth,startHeight);
		
	
		
		freePosition = new Rect(Screen.width/3*2.1f,-10+Screen.height/2-1*startHeight+2,startWidth,startHeight);
		
		rateWidth*=Screen.width/scrWidth;
		rateHeight*=Screen.height/scrHeight;
		
		ratePosition = new Rect(Screen.width/3*2.1f,-10+Screen.height/2+4,rateWidth,rateHeight);
		
		soundWidth*=Screen.width/scrWidth;
		soundHeight*=Screen.height/scrHeight;
		
		soundPosition = new Rect(Screen.width/3*2.1f,-10+Screen.height/2+startHeight+4+2,soundWidth,soundHeight);
		
		quitWidth*=Screen.width/scrWidth;
		quitHeight*=Screen.height/scrHeight;
		
		quitPosition = new Rect(Screen.width/3*2.1f,-10+Screen.height/2+2*quitHeight+4+4,quitWidth,quitHeight);
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();	
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(startPosition,"Start",gsButton))
		{
			Application.LoadLevel(1);	
		}
		if(GUI.Button(ratePosition,"Rate",gsButton))
		{
			string url="market://details?id=com.jalnolor.tractorparking";
			Application.OpenURL(url);	
		}
		if(GUI.Button(soundPosition,soundButtonName,gsButton))
		{
			// Flips the flag, then sets the label from the new value so the two always agree.
			if(soundState==true)
			{
				soundState=false;
			}
			else
			{
				soundState=true;
			}
			if(soundState)
			{
				soundButtonName = "Sound:On";
			}
			else
			{
				soundButtonName = "Sound:Off";
			}
				
		}
		
		if(GUI.Button(quitPosition,"Quit",gsButton))
		{
			Application.Quit();
		}
		
		if(GUI.Button(freePosition,"Free Mode",gsButton))
		{
			GameControl.currentLevel=31;
			Application.LoadLevel(32);
		}
	}
}
