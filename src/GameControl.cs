using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameControl : MonoBehaviour {
	
	/// <summary>
	/// Win radius in world units. The car's centre must be closer than this to the bay's centre on
	/// both X and Z; height is ignored.
	/// </summary>
	public float proxDegree = 0.8f;//Oyunu kazanma oranını belirler.
	
	//Değişkenler
	Transform car;//Aracın transformu
	Transform park;//Parkyerinin transformu
	private float startTime;//Sahnenin başlangıç zamanı
	public static int rTime;//Geri saym için gerekli süre
	int topTime;//O Level için olan en yüksek süre
	float timer;//Reklamların belli aralklarla gözükmesini sağlar.
	
	/// <summary>
	/// Level number, not scene index: level N lives in scene N+1, since scene 0 is the menu and
	/// scene 1 the level list. Static, so it survives scene loads.
	/// </summary>
	public static int currentLevel = 2; //Geçerli levelın değişkeni
	//Oyun textureları
	public Texture2D textureTime;//Sayacın texturasu
	public Texture2D textureStar1;//1 Yıldız texturası
	public Texture2D textureStar2;//2 Yıldız texturası
	public Texture2D textureStar3;//3 yıldız texturası
	public Texture2D textureHome;//Ana sayfa butonu texturası
	public Texture2D textureLevels;//Level sayfasını butonu texturası
	public Texture2D textureNext;//Sonraki sahneyi açan buton texturası
	public Texture2D textureRestart;//Bölümü yeniden açan butonun texturasu
	
	//Oyun font
	public Font fontPricedown;
	//Oyun guistyle
	public GUIStyle gsTime,gsHome,gsRestart,gsNext,gsLevels,gsStar1,gsStar2,gsStar3,gsTry;
	
	//Butonların konumları
	private Rect timePosition;//Sayacın konumu
	
	//Bölümün sonundaki tabela texturası
	public Texture2D egBackgroundTexture;
	
	//Düğmelerin boyutları
	public float timeWidth = 70;
	public float timeHeight = 70;
	public float homeWidth = 80;
	public float homeHeight = 80;
	public float restartWidth = 80;
	public float restartHeight = 80;
	public float nextWidth = 80;
	public float nextHeight = 80;
	public float levelsWidth = 80;
	public float levelsHeight = 80;
	private float egBackgroundWidth = 360;
	private float egBackgroundHeight = 230;
	public float starWidth = 129;
	public float starHeight = 40;
	
	
	//Düğmelerin konumları
	private Rect homePosition;
	private Rect restartPosition;
	private Rect nextPosition;
	private Rect levelsPosition;
	private Rect egBackgroundPosition;
	private Rect starPosition;
	//Son durumun belirlenmesi
	public static bool EndGameState;//Oyunun açık olup olmadığını belirten deeğişken
	public static bool IsComplete;//Oyunun tamamlanıp tamamlanmadığını belirten değişken
	private bool StateNext;//Bölümün sonuna geçildiyse oyun kilidini açan değişken.
	
	//Reklametme
	public static bool ReklamLoad; // Banner reklamda kullanılan\sorun giderme
	private static int reklamCountNew;
	
	void GuiStyleConfig()
	{
		//Sayacın özellikleri
		gsTime.normal.background = textureTime;
		gsTime.fontSize = 45;
		gsTime.font = fontPricedown;
		gsTime.alignment=TextAnchor.MiddleCenter;
		gsTime.normal.textColor=Color.white;
		//Ana sayfa butonunun özellikleri
		gsHome.normal.background = textureHome;
		//Yeniden başlaa butonun özellikleri
		gsRestart.normal.background = textureRestart;
		//Level sayfasını açan butonun özellikleri
		gsLevels.normal.background = textureLevels;
		//Sonrakı sahneyi açan bütonun ozellikleri
		gsNext.normal.background = textureNext;
		//Yıldız sayılarının özellikleri
		gsStar1.normal.background = textureStar1;
		gsStar2.normal.background = textureStar2;
		gsStar3.normal.background = textureStar3;
		gsTry.font=fontPricedown;
		gsTry.alignment = TextAnchor.MiddleCenter;
		gsTry.normal.textColor=Color.white;
		gsTry.fontSize=60;
	}
	
	private bool reklamContEs;
	//Reklam sistemi
	private static bool bannerLoadCont; // Banner yükleme aşamasında kullanılan\sorun giderme(organik yapıya uymuyor fakat gerekli oldu)
	
	
	private static Action<ShowResult> e;
	
	void Awake()
	{
		if (Advertisement.isSupported) 
		{
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}
	
	void Start()
	{
		// The scene needs objects named Car, Park and CrashSound. Car needs a Rigidbody and an
		// AudioSource, and CrashSound needs an AudioSource.
		car = GameObject.Find("Car").transform;//Aracın Transformu tanımı
		park = GameObject.Find("Park").transform;//Park alanının Transformu tanımı
	
		
		GuiStyleConfig();//GUI tanımı
		
		//Sesin Açılması veya kapanması
		if(Menu.soundState)
		{
			GameObject.Find("Car").transform.audio.volume=1;
			GameObject.Find("CrashSound").transform.audio.volume=1;
		}
		else
		{
			GameObject.Find("Car").transform.audio.volume=0;
			GameObject.Find("CrashSound").transform.audio.volume=0;
		}
		
		
		// Statics outlive scene loads, so both flags are cleared here for each new attempt.
		EndGameState = false;//oyun durumu
		IsComplete  = false;//Oyu başarılı mı
		
		startTime = Time.time; 
		// Time limit in seconds, keyed by the level number as text (key "5" holds 55, written by
		// Menu). It is 50 if the key is missing.
		topTime = PlayerPrefs.GetInt(currentLevel+string.Empty,50);
		
		
		//Butonların konumları
		
		timeWidth*=Screen.width/Menu.scrWidth;
		timeHeight*=Screen.height/Menu.scrHeight;
		timePosition = new Rect(Screen.width/2-timeWidth/2,10,timeWidth,timeHeight);
		
		
		homeWidth*=	Screen.width/Menu.scrWidth;
		homeHeight*=Screen.height/Menu.scrHeight;
		nextWidth*=	Screen.width/Menu.scrWidth;
		nextHeight*=Screen.height/Menu.scrHeight;
		
		restartWidth*=Screen.width/Menu.scrWidth;
		restartHeight*=Screen.height/Menu.scrHeight;
		
		levelsWidth*=Screen.width/Menu.scrWidth;
		levelsHeight*=Screen.height/Menu.scrHeight;
		
		
		egBackgroundWidth*=Screen.width/Menu.scrWidth;
		egBackgroundHeight*=Screen.height/Menu.scrHeight;
		
		starWidth*=Screen.width/Menu.scrWidth;
		starHeight*=Screen.height/Menu.scrHeight;
			
		// Home, Levels, Restart and Next form a row centred on their summed widths; each button
		// starts after the previous widths plus 3-pixel gaps.
		homePosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2,Screen.height/2,homeWidth,homeHeight);
		levelsPosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+3,Screen.height/2,levelsWidth,levelsHeight);
		restartPosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+levelsWidth+6,Screen.height/2,restartWidth,restartHeight);
		nextPosition = new Rect(Screen.width/2-(homeWidth+restartWidth+nextWidth+levelsWidth)/2+homeWidth+restartWidth+levelsWidth+9,Screen.height/2,nextWidth,nextHeight);
		
		egBackgroundPosition = new Rect(Screen.width/2-egBackgroundWidth/2+5,Screen.height/2-egBackgroundHeight/2,egBackgroundWidth,egBackgroundHeight);
		
		starPosition = new Rect(Screen.width/2-starWidth/2,Screen.height/2-1.7f*starHeight,starWidth,starHeight);
	
	}
	
	
	void Update () 
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(1);
		}
		timer+=Time.deltaTime;		
		
		

		
		if(!EndGameState)//Oyun sonlanmadıysa geri sayacı
		{
			// Whole seconds left, truncated: a 50 s limit with 12.7 s elapsed gives 38. The value
			// freezes once the level ends.
			rTime = topTime -(int)(Time.time-startTime);
		}
		if(rTime < 0)//Sayacın 0 olması durumunda oyunun belli kriterlere göre bitirir.
		{
			EndGameState = true;
			IsComplete = false;
			rTime = 0;
		}

		FinishControl();//Oyunun bitirilme şartlarının kontrolu

		
		}
	
	
	void FinishControl()//Bölümün bitiş ve bitmeme durumlarının düzenlendiği alan
	{
		//Aracın park alanınadaki konumunun belirleme değişkenleri
		float proxX, proxZ;
		proxX = Mathf.Abs(car.position.x-park.position.x);
		proxZ = Mathf.Abs(car.position.z-park.position.z);
		//Bölümün (oyunun) kazanılma koşulları
		// Only a round still running can be won, so a time-out or a crash stays lost.
		if(!EndGameState && proxX < proxDegree && proxZ < proxDegree)
		{
			// The car must be nearly stopped (under 1 unit/s) and more than 3 whole seconds must
			// have passed; on a 50 s level, rTime must be 46 or less.
			if(Mathf.Abs(car.rigidbody.velocity.magnitude)<1 && topTime-rTime>3)
			{
				IsComplete = true;
				EndGameState = true;	
			}
		}
	}
	void OnGUI()
	{
		if(GUI.Button(timePosition,rTime.ToString(),gsTime))//Sayacın gösterimi
		{
			
		}
		
		
		//Dönüşlerin ekresi üzerine geri sayım sayacı.
		if(EndGameState)
		{
			//Reklam sistemi
			if(!reklamContEs)//Bir kez reklam gösterilmesi için
			{
				// The flag is set whether or not an ad was ready, so at most one ad shows per
				// scene and there is no retry.
				if(Advertisement.IsReady(null)) //Reklamın hazır olması
				{
					Advertisement.Show(null,new ShowOptions{
						resultCallback = result => {Debug.Log(result.ToString());}});//Reklamın gösterilmesi
				}
				reklamContEs=true;//reklam gösterildi operatörü
		
			}
			
			
			GUI.DrawTexture(egBackgroundPosition,egBackgroundTexture);
			
			
			
			//Oyunun bitirildiği durumda yıldız kontrolü
			if(IsComplete && rTime < topTime/3)//1 yıldız
			{
				if(GUI.Button(starPosition,string.Empty,gsStar1))
				{
				}
			}
			if(IsComplete  && rTime >= topTime/3 && rTime< topTime/3*2)//2 yıldız
			{
				if(GUI.Button(starPosition,string.Empty,gsStar2))
				{
				}
			}
			if(IsComplete  && rTime >=topTime/3*2)//3 yıldız
			{	
				if(GUI.Button(starPosition,string.Empty,gsStar3))
				{
				}
			}
			if(!IsComplete )//Oyunun bitmediği durum
			{	
				if(GUI.Button(starPosition,"try again",gsTry))
				{
				}
			}
			//Oyunun genel Butonlarının oluturulması
			if(GUI.Button(homePosition,string.Empty,gsHome))//Home BUtonu
			{
				Application.LoadLevel(0);
			}
			if(GUI.Button(restartPosition,string.Empty,gsRestart))//restart Butonu
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(levelsPosition,string.Empty,gsLevels))//Level Butonu
			{
				Application.LoadLevel(1);
			}
			if(!IsComplete)
			{
				GUI.backgroundColor=Color.gray;
			}
			// Next is always drawn, but a click does nothing unless the level is complete; the
			// grey tint set above marks this. Free mode (level 31) is the last level, so it has no
			// next one.
			if(GUI.Button(nextPosition,string.Empty,gsNext) && IsComplete && currentLevel < 31)//Sonraki level butonu
			{
				EndGameState=false;
				IsComplete = false;
				currentLevel++;
				// After the increment, level 3 becomes 4 and loads scene 5, keeping the level N to
				// scene N+1 rule.
				Application.LoadLevel(currentLevel+1);
			
			}
			
			
			
			// StateNext makes saving run once per scene load, not on every GUI pass.
			if(IsComplete && !StateNext)//Sonraki leveli Açan rutinler(kilit sistemi)
			{
				
				
				// Key "Nd" holds level N's state: 0 locked, 4 open, 1 to 3 best stars. The guards
				// keep a better earlier result from being lowered.
				if(IsComplete && rTime < topTime/3 && PlayerPrefs.GetInt(currentLevel+"d")!=2 && PlayerPrefs.GetInt(currentLevel+"d")!=3)//Bir yıldızlı level
				{
					PlayerPrefs.SetInt(currentLevel+"d",1);
				}
				if(IsComplete && rTime >= topTime/3 && rTime < topTime/3*2 && PlayerPrefs.GetInt(currentLevel+"d")!=3)//iki yıldızlı level
				{
					PlayerPrefs.SetInt(currentLevel+"d",2);
				}
				if(IsComplete  && rTime >=topTime/3*2)//üç yıldızlı level
				{	
					PlayerPrefs.SetInt(currentLevel+"d",3);
				}
				
				// The next level is unlocked only if it is still locked, so any stars already
				// earned there are kept.
				if(PlayerPrefs.GetInt((currentLevel+1)+"d",0)==0)// Sonraki levelin açılması.
				{
					PlayerPrefs.SetInt((currentLevel+1)+"d",4);//açılmış level numarasnı alır.
				}
				
				
				StateNext=true;
			}
		}
	}
}
