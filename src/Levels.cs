/*
 * Draws the level-select grid from saved progress: each level N has a PlayerPrefs key "Nd" whose
 * value picks its button, 0 locked, 1 to 3 its star count, 4 unlocked without stars. GameControl
 * writes these keys when a level ends, and a click here sets GameControl.currentLevel and loads
 * the scene one past the level number, since scenes 0 and 1 are the menu and this screen.
 */
using UnityEngine;

public class Levels : MonoBehaviour {
	
	
	Rect backgroundPosition;
	
	Rect[] position= new Rect[40];
	
	public Texture2D backgroundTexture;
	public Texture2D texture1Star,texture2Star, texture3Star, textureLocked, textureOpen;
	public Texture2D textureHome;
	
	public Font fontPricedown;
	
	public GUIStyle gs1Star,gs2Star,gs3Star,gsLocked,gsOpen;
	public GUIStyle gsHome;
	
	public float backgroundWidth = 800;
	public float backgroundHeight = 480;
	
	public float width = 70;
	public float height = 70;
	
	Rect homePosition;
	
	

	void Start () 
	{
		
		
		gs1Star.normal.background = texture1Star;
		gs1Star.font = fontPricedown;
		gs1Star.fontSize = 25;
		gs1Star.normal.textColor=Color.white;
		gs1Star.alignment=TextAnchor.MiddleCenter;
		
		gs2Star.normal.background = texture2Star;
		gs2Star.font = fontPricedown;
		gs2Star.fontSize = 25;
		gs2Star.normal.textColor=Color.white;
		gs2Star.alignment=TextAnchor.MiddleCenter;
		
        gs3Star.normal.background = texture3Star;
		gs3Star.font = fontPricedown;
		gs3Star.fontSize = 25;
		gs3Star.normal.textColor=Color.white;
		gs3Star.alignment=TextAnchor.MiddleCenter;
		
		gsLocked.normal.background = textureLocked;
		
		gsOpen.normal.background = textureOpen;
		gsOpen.font = fontPricedown;
		gsOpen.fontSize =25;
		gsOpen.normal.textColor=Color.white;
		gsOpen.alignment=TextAnchor.MiddleCenter;
		
		gsHome.normal.background = textureHome;
		
		
		backgroundWidth*=Screen.width/Menu.scrWidth;
		backgroundHeight*=Screen.height/Menu.scrHeight;
		
		
		width*=Screen.width/Menu.scrWidth;
		height*=Screen.height/Menu.scrHeight;
		
		// Level 1 starts unlocked on first run; a saved value other than 0 is left alone.
		if(PlayerPrefs.GetInt("1d",0)==0)
		{
			PlayerPrefs.SetInt("1d",4);	
		}
			
			
			
		homePosition = new Rect(width/2,25,width,height);
		
		int levelLine=0;
		// Forty slots are laid out in rows of ten, but OnGUI draws only the first thirty.
		for(int g = 0; g<40; g++)
		{
			if(g%10==0)
			{
				levelLine++;	
			}
			// levelLine rises at g=0, so the first row already sits one row down; g=13 gives
			// column 3 of row 2, at x=3*(width+2)+width/2.
			position[g] = new Rect(g%10*(width+2)+width/2,(height+2)*levelLine+25,width,height);
			
			backgroundPosition = new Rect(0,0,backgroundWidth, backgroundHeight);
			
			
		}
		
	
			
	}
	
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);	
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(backgroundPosition,backgroundTexture);
		
		if(GUI.Button(homePosition,string.Empty,gsHome))
		{
			Application.LoadLevel(0);	
		}
		for(int g = 0; g<30; g++)
		{
			// Each value matches at most one branch, and a value outside 0 to 4 draws no button
			// for that slot.
			if(PlayerPrefs.GetInt((g+1)+"d",0)==0)
			{
				if(GUI.Button(position[g],string.Empty,gsLocked))
				{
				}
			}
			if(PlayerPrefs.GetInt((g+1)+"d",0)==1)
			{
				if(GUI.Button(position[g],(g+1)+string.Empty,gs1Star))
				{
					// Level g+1 is scene g+2, so clicking level 5 loads scene 6.
					GameControl.currentLevel=g+1;
					Application.LoadLevel(g+2);
				}
			}
			if(PlayerPrefs.GetInt((g+1)+"d",0)==2)
			{
				if(GUI.Button(position[g],(g+1)+string.Empty,gs2Star))
				{
					GameControl.currentLevel=g+1;
					Application.LoadLevel(g+2);
				}
			}
			if(PlayerPrefs.GetInt((g+1)+"d",0)==3)
			{
				if(GUI.Button(position[g],(g+1)+string.Empty,gs3Star))
				{
					GameControl.currentLevel=g+1;
					Application.LoadLevel(g+2);
				}
			}
			if(PlayerPrefs.GetInt((g+1)+"d",0)==4)
			{
				if(GUI.Button(position[g],(g+1)+string.Empty,gsOpen))
				{
					GameControl.currentLevel=g+1;
					Application.LoadLevel(g+2);
				}
			}
		}
		
	}
}
