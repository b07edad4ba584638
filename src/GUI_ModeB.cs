/*
 * Draws the whole on-screen interface with Unity's immediate-mode GUI and switches the scene
 * between two modes: mode 1, with a slide-in flag picker, and mode 2, with a song list plus play
 * and pause buttons. Start loads the textures, prefs and scene objects and precomputes the flag
 * grid. Update enables the matching mode object, records whether any popup is open and passes the
 * first slider's value to the Test component as MasterVolume. OnGUI does the drawing and handles
 * button presses, saving volumes and the chosen flag to PlayerPrefs. The popup flags are plain 0/1
 * ints, and only one popup is meant to be open at a time.
 */
using UnityEngine;
using System;


public class GUI_ModeB : MonoBehaviour {

	/// <summary>
	/// Set to 1 by Update when any of the five popup flags is 1, and to 0 otherwise.
	/// </summary>
	public int are_popup_active;

	private bool is_online;
	private int is_tutorial_done;
	private int analytics_write;

	public float adMobHeight;
	/// <summary>
	/// Height of one cell in the flag grid, fixed in Start from the screen shape.
	/// </summary>
	private float flagHeight;
	private float guiHeightFromBottom;
	
	public int modality=1;
	public int volumeActive;
	public int flagsActive;
	public int info_popup_active;
	public int norledor_popup_active;
	public int norledor_slider_active;
	public int crowdIntensity;
	
	int row_temp;
	int column_temp;
	
	/// <summary>
	/// Precomputed on-screen positions of the 32 flag buttons, as 4 columns by 8 rows, filled in
	/// Start.
	/// </summary>
	float[] row=new float[32];
	float[] column=new float[32];
	
	/// <summary>
	/// Horizontal offset of the flag panel: Screen.width when it is hidden off the left edge, 0
	/// when it is fully shown.
	/// </summary>
	public float slideWidth=Screen.width;
	/// <summary>
	/// Vertical offset for the slider backgrounds and sliders: 0 shows them, Screen.height pushes
	/// them below the screen.
	/// </summary>
	float SliderHeight;
	float timer_gui;
	public float volumeValue;
	public float volumeValue2;
	float volumeValue_temp;
	float volumeValue_temp2;
	
	public float volumeTimerTemp;
	public float volumeTimer;
	public float flags_timer;
	/// <summary>
	/// Becomes 1 only once the flag panel has fully slid in, which hides the bottom button bar.
	/// </summary>
	public int are_flags_active;
	/// <summary>
	/// 1 while any part of the flag panel is on screen, including while it slides in or out.
	/// </summary>
	public int render_flags;
	
	float jumpIntensity;
	
	GUIStyle vol= new GUIStyle();
	GUIStyle volumeicon= new GUIStyle();
	GUIStyle info= new GUIStyle();
	GUIStyle norledor= new GUIStyle();
	GUIStyle track= new GUIStyle();
	GUIStyle slider= new GUIStyle();
	GUIStyle left_arrow= new GUIStyle();
	GUIStyle right_arrow= new GUIStyle();
	GUIStyle btn_play= new GUIStyle();
	GUIStyle btn_pause= new GUIStyle();
	GUIStyle centrale= new GUIStyle();
	GUIStyle ad_banner= new GUIStyle();
	GUIStyle cori_stadium= new GUIStyle();
	GUIStyle cori_beach= new GUIStyle();
	GUIStyle info_popup = new GUIStyle();
	GUIStyle norledor_popup = new GUIStyle();
	GUIStyle btn_close = new GUIStyle();
	GUIStyle tutorial = new GUIStyle();
	GUIStyle norledor_scroll= new GUIStyle();
	GUIStyle norledor_scroll_item= new GUIStyle();
	GUIStyle norledor_scroll_item2= new GUIStyle();
	GUIStyle[] flags= new GUIStyle[32];
	/// <summary>
	/// Touch area that keeps the volume popup open, sized from the screen width when the object is
	/// created.
	/// </summary>
	Rect rect = new Rect(0,Screen.width/4.3f,Screen.width,Screen.width/3.7f);
	
	GUISkin sliderStyle;
	
	public string[] songnames = new string [8];
	
	/// <summary>
	/// Index of the playing song in songnames, or -1 for none; its audio lives in
	/// song_object[song_active_number + 1].
	/// </summary>
	public int song_active_number = -1;
	/// <summary>
	/// Slots 1 to 9 are filled in Start from objects named "Song1" to "Song9"; slot 0 is not used.
	/// </summary>
	public GameObject[] song_object = new GameObject[10];
	GameObject modeA;
	GameObject modeB;
	GameObject choirs2,choirs3;
	// this function is called when the pause status is changed, this happens when user decide to jump to another app

	void OnApplicationPause(bool pauseStatus) {
		// On pause the prefs are flushed to storage. On resume the repeating connection check is
		// cancelled before being restarted, so repeated pause and resume cycles never stack extra
		// copies of it.
		if (pauseStatus){
			//save settings with "Test.cs" settings
			PlayerPrefs.Save();
		}else{
			CancelInvoke("CheckConn");
			InvokeRepeating("CheckConn", 1, 30);
		}

	}

	/// <summary>
	/// Resets all five popup flags; each toggle calls it before opening its own popup, so the other
	/// popups close.
	/// </summary>
	void CloseEveryPopup(){

		volumeActive=0;
		flagsActive=0;
		info_popup_active=0;
		norledor_popup_active=0;
		norledor_slider_active=0;

	}
	
	/// <summary>
	/// Stops and unloads the clip on song slots 1 to 9; every slot must have been found in Start. A
	/// new clip has to be assigned after this call, because this call unloads the current one.
	/// </summary>
	public void StopEverySong(){
	
		for(int i=1;i<=9;i++){
	
			song_object[i].audio.Stop();
			Resources.UnloadAsset(song_object[i].audio.clip);
			Resources.UnloadUnusedAssets();
	
		}
	
	}
	
	void Awake(){

		// Screen.width*60 is divided by 320 as ints before the float assignment, so a width of 750
		// gives 140 rather than 140.625.
		adMobHeight = Screen.width * 60 / 320;
	}

	void CheckConn(){

		// Reads the flag kept by the ConnectionCheck component on the main camera; it decides
		// between the plain strip and the clickable banner at the bottom.
		is_online = Camera.main.GetComponent<ConnectionCheck>().gotConnection;

	}
	
	void Start(){

		// Treated as online until the first check, which runs one second after start and then
		// every 30 seconds.
		is_online=true;

		if(PlayerPrefs.GetInt("tutorial_done", 0)==0){

			is_tutorial_done=0;

		}else{

			is_tutorial_done=1;

		}


		// Mode 1 is chosen only when both the year and the day of the year are at or below the
		// fixed limits. Otherwise the tutorial is skipped and the app starts in mode 2.
		if (DateTime.Today.Year<=2014 && DateTime.Today.DayOfYear<=195) {

			modality=1;

		}else{

			is_tutorial_done=1;
			modality=2;

		}

		InvokeRepeating("CheckConn", 1, 30);

		for(int i=1;i<=9;i++){
		
			song_object[i]= GameObject.Find("Song"+i);
		
		}
		
		modeA=GameObject.Find("ModeA");
		modeB=GameObject.Find("ModeB");
		

		songnames[0]="Escalada do nego";
		songnames[1]="Funky timbalada";
		songnames[2]="Bahia";
		songnames[3]="Africa";
		songnames[4]="Ijexà";
		songnames[5]="Menino do pelo";
		songnames[6]="Elettro maracatu";
		songnames[7]="Sambareggae";
    
        // On screens taller than 1.6 times their width, each cell is 0.67 of a quarter of the
        // width, and the quarter is taken as an int. For example, a width of 750 gives 187 * 0.67
        // ≈ 125.3. On other screens, the height above the ad strip is split into 8 rows.
        if (Screen.height > Screen.width * 1.6)
        {
            //x750 / y1700 = 0.44 = 8/18
            flagHeight = (Screen.width / 4) * 0.67f;
		}else{
			flagHeight = (Screen.height-adMobHeight)/8;
		}

		//Posizione e Volume cori; 5 e' la media e anche quella di default iniziale su slider
		
		volumeValue=PlayerPrefs.GetFloat("Volume", 5);
		// Both volumes range from 0 to 10 and default to 5 when nothing is saved.
		volumeValue2=PlayerPrefs.GetFloat("Volume2",5);
		
		slideWidth = Screen.width;
		
		sliderStyle= (GUISkin)Resources.Load("Slider");
		vol.normal.background= (Texture2D)Resources.Load("GUI/volume");
		info.normal.background= (Texture2D)Resources.Load("GUI/info");
		norledor.normal.background= (Texture2D)Resources.Load("GUI/norledor");
		track.normal.background= (Texture2D)Resources.Load("GUI/track");
		slider.normal.background= (Texture2D)Resources.Load("GUI/slider");
		left_arrow.normal.background= (Texture2D)Resources.Load("GUI/freccia_sx");
		right_arrow.normal.background= (Texture2D)Resources.Load("GUI/freccia_dx");
		btn_play.normal.background= (Texture2D)Resources.Load("GUI/play");
		btn_pause.normal.background= (Texture2D)Resources.Load("GUI/pausa");
		centrale.normal.background= (Texture2D)Resources.Load("GUI/centrale");
		ad_banner.normal.background=(Texture2D)Resources.Load("GUI/banner_iphone");
		cori_stadium.normal.background=(Texture2D)Resources.Load("GUI/persone");
		cori_beach.normal.background=(Texture2D)Resources.Load("GUI/suonatori");
		btn_close.normal.background=(Texture2D)Resources.Load("GUI/close");
		info_popup.normal.background=(Texture2D)Resources.Load("GUI/info_popup");
		tutorial.normal.background=(Texture2D)Resources.Load("GUI/istruzioni");
		norledor_popup.normal.background=(Texture2D)Resources.Load("GUI/pop-up");
		norledor_scroll.normal.background=(Texture2D)Resources.Load("GUI/schermata");
		norledor_scroll_item.normal.background=(Texture2D)Resources.Load("GUI/fascia_chiara");
		norledor_scroll_item2.normal.background=null;
		
		norledor_scroll_item.alignment=TextAnchor.MiddleCenter;
		norledor_scroll_item.font=(Font)Resources.Load("Grobold");
		// Both list-item styles share this font and text colour. Only the first one has a
		// background band, so the rows alternate in look.
		norledor_scroll_item.normal.textColor= new Color(0,0.24313725490196078f,0.4f);
		
		norledor_scroll_item2.alignment=TextAnchor.MiddleCenter;
		norledor_scroll_item2.font=(Font)Resources.Load("Grobold");
		norledor_scroll_item2.normal.textColor= new Color(0,0.24313725490196078f,0.4f);
		
		norledor_scroll_item.fontSize=Screen.width/20;
		
		norledor_scroll_item2.fontSize=Screen.width/20;
		
		
		volumeicon.normal.background=(Texture2D)Resources.Load("GUI/only_volume");
		
		choirs2 = GameObject.Find("Choirs2");
		choirs3 = GameObject.Find("Choirs3");
		
		// Builds a grid four columns wide: when column_temp passes 3 it wraps to 0 and the row
		// goes up. For example, i=5 lands at column 1, row 1, so x = Screen.width/4 and y =
		// flagHeight.
		for(int i=0; i<32 ; i++ ){
			flags[i]= new GUIStyle();
			flags[i].normal.background=(Texture2D)Resources.Load("Flags/"+(i+1));
			if( column_temp>3 ){
				column_temp=0;
				row_temp++;
			}
			column[i]=column_temp*(Screen.width/4);
			row[i]=row_temp*flagHeight;
			column_temp++;
		}
	}
	
	

	void Update () {

		// Runs every frame, so a change to modality anywhere switches the scene objects on the
		// next Update.
		if(modality==1){
			modeA.SetActive(true);
			modeB.SetActive(false);
		}else{
			modeA.SetActive(false);
			modeB.SetActive(true);
		}


		// The first key or button press after launch dismisses the tutorial overlay for good,
		// through the saved pref.
		if(Input.anyKeyDown && is_tutorial_done==0){
		
			PlayerPrefs.SetInt("tutorial_done", 1);
			is_tutorial_done=1;
			
		}
		
		
		if(volumeActive==1 || flagsActive==1 || info_popup_active==1 || norledor_popup_active==1 || norledor_slider_active==1){
			are_popup_active=1;
		}else{
			are_popup_active=0;
		}


		if(modality==1){

			// In mode 1 the crowd background is shown only while at least one of the two choir
			// sources has volume above zero.
			if(choirs2.audio.volume>0 || choirs3.audio.volume>0){

				crowdIntensity=1;

			}else{

				crowdIntensity=0;

			}

		}else{

			crowdIntensity=0;

		}
		
		// Maps the 0–10 slider to a 0–1 master volume; 5 becomes 0.5.
		gameObject.GetComponent<Test>().MasterVolume=volumeValue/10;
		
	}
	void OnGUI(){
		
		GUI.skin = sliderStyle;
		float dividerWidth = 12.7f;

		// Height of the ad strip plus the bottom button bar. For a width of 640 this is 120 +
		// 640/12.7 ≈ 170.4 pixels.
		guiHeightFromBottom = adMobHeight + Screen.width / dividerWidth;


		//Background Modalità stadio
		if(crowdIntensity==1){
			// PingPong sweeps 0 to 0.5 and back, SmoothStep eases it and leaves its range at 0 to
			// 0.5, and the ×100 makes the background bob up to 50 pixels.
			GUI.Box ( new Rect (0, -guiHeightFromBottom + ((Mathf.SmoothStep(0, 1,Mathf.PingPong(Time.time * 1.88f, 0.5f)))*100), Screen.width, Screen.height), "", cori_stadium );
		}

		//Background Modalità spiaggia
		if(modality==2){
			// With jumpIntensity at 0, PingPong(0, 0.5) stays 0, so the beach background only bobs
			// while the chosen song is playing.
			if(song_active_number>=0 && song_object[song_active_number+1].audio.isPlaying==true){
				jumpIntensity=1.88f;
			}else{
				jumpIntensity=0;
			}
			
			GUI.Box ( new Rect (0, -guiHeightFromBottom + ((Screen.height-Screen.width)-Screen.width/1.7f + ((Mathf.SmoothStep(0, 1,Mathf.PingPong(Time.time * jumpIntensity, 0.5f)))*100)), Screen.width, Screen.width*1.6f), "", cori_beach );
		}
		
		sliderStyle.horizontalSliderThumb.fixedHeight=Screen.width/10;
		sliderStyle.horizontalSliderThumb.fixedWidth=Screen.width/10;
		
		//Modalità di Gioco
		if(modality==1){
			//Sfondo bandiere ed Evento click freccia
			if (GUI.Button (new Rect (Screen.width/40, (Screen.height-Screen.width/5f)/2f-Screen.width/40, Screen.width/10, Screen.width/10), "", left_arrow)){
			// Same toggle pattern as each popup button: if this popup is closed, the others close
			// first, and then the flag flips between 0 and 1.
			if(flagsActive!=1){
				CloseEveryPopup();
			}
				if (flagsActive==0){
					flagsActive=1;
				}else if(flagsActive==1){
					flagsActive=0;
				}
			}
		}else{
			//Evento click freccia
			if (GUI.Button (new Rect (Screen.width/40, (Screen.height-Screen.width/5f)/2f-Screen.width/40, Screen.width/10, Screen.width/10), "", left_arrow)){
				// In mode 2 the left arrow logs the screen change, closes the popups, stops all
				// songs and returns to mode 1.
				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen("Modalità stadio");
				}

				CloseEveryPopup();
				StopEverySong();
				modality=1;
			}
		}
		
		
		//Play e Pausa Modalità "Spiaggia"
		if (modality==2){
			// The play and pause button uses the same rectangle as the right arrow in mode 1, and
			// appears only after a song has been picked. While the song plays, the second slider
			// sets its volume (0–10 becomes 0–1) on every GUI pass.
			if(song_active_number>=0){
				if(song_object[song_active_number+1].audio.isPlaying){

					song_object[song_active_number+1].audio.volume=volumeValue2/10;

					if (GUI.Button (new Rect (Screen.width-Screen.width/8, (Screen.height-Screen.width/5f)/2f-Screen.width/40, Screen.width/10, Screen.width/10), "", btn_pause)){
					song_object[song_active_number+1].audio.Pause();
					}
				}else{
				
				if (GUI.Button (new Rect (Screen.width-Screen.width/8, (Screen.height-Screen.width/5f)/2f-Screen.width/40, Screen.width/10, Screen.width/10), "", btn_play)){
				song_object[song_active_number+1].audio.Play();
				}
				}
			}
			
		//Evento Click Freccia	Modalità spiaggia
		}else{
			// In mode 1 the right arrow switches to mode 2 after logging the screen change and
			// closing the popups.
			if (GUI.Button (new Rect (Screen.width-Screen.width/8, (Screen.height-Screen.width/5f)/2f-Screen.width/40, Screen.width/10, Screen.width/10), "", right_arrow)){

				if (GoogleAnalytics.instance) {
					GoogleAnalytics.instance.LogScreen("Modalità spiaggia");
				}

				CloseEveryPopup();
				modality=2;
			}
		}
		
		//GUI sfondo lista scroll
		GUI.Box ( new Rect (0, SliderHeight+Screen.height-adMobHeight-Screen.width/dividerWidth-Screen.width/7.5f, Screen.width, Screen.width/7.5f), "", slider );
		// The two strips sit one and two slider heights (Screen.width/7.5) above the button bar,
		// shifted down by SliderHeight.
		GUI.Box ( new Rect (0, SliderHeight+Screen.height-adMobHeight-Screen.width/dividerWidth-Screen.width/7.5f*2, Screen.width, Screen.width/7.5f), "", slider );
		
		
		//GUI Slider Volume
		sliderStyle.horizontalSliderThumb.normal.background= (Texture2D)Resources.Load("GUI/tasto_slider");
		// The skin's thumb texture is swapped before each slider so the two sliders get different
		// thumbs. The first slider drives MasterVolume through Update, and the second drives the
		// song volume.
		volumeValue = GUI.HorizontalSlider (new Rect (Screen.width/10 , SliderHeight+Screen.height-adMobHeight-Screen.width/3.08f, Screen.width-Screen.width/5, Screen.height/10), volumeValue, 0, 10);
		sliderStyle.horizontalSliderThumb.normal.background= (Texture2D)Resources.Load("GUI/tasto_musica");
		volumeValue2 = GUI.HorizontalSlider (new Rect (Screen.width/10 , SliderHeight+Screen.height-adMobHeight-Screen.width/5.2f, Screen.width-Screen.width/5, Screen.height/10), volumeValue2, 0, 10);
		
		//Salvataggio Cori
		if(volumeValue!=volumeValue_temp){
			// Compared with the value from the previous GUI pass, so the pref is written only when
			// the slider actually moved.
			PlayerPrefs.SetFloat("Volume",volumeValue);
		}
		//Salvataggio Basso
		if(volumeValue2!=volumeValue_temp2){
			PlayerPrefs.SetFloat("Volume2",volumeValue2);
		}
		
		volumeValue_temp=volumeValue;
		volumeValue_temp2=volumeValue2;


			// SmoothStep with t=1 returns its target, so SliderHeight jumps straight to 0 here and
			// to Screen.height below. The popup closes once more than 3 seconds of deltaTime build
			// up without a first touch inside rect, which resets the count.
			if (volumeActive==1){
			//Fade dello sfondo volume
			SliderHeight= Mathf.SmoothStep(SliderHeight,0,1);
			
			//Timer: scompare dopo 3 secondi senza hover
			volumeTimer+= Time.deltaTime;

			if(Input.touchCount>0){

				if (rect.Contains(Input.GetTouch(0).position) ){
					volumeTimer=0;
				}

			}

				if (volumeTimer>3){
					volumeActive=0;
				}
			
		}else{
			//Fade dello sfondo volume SCOMPARSA
			SliderHeight=Mathf.SmoothStep(SliderHeight,Screen.height,1);
			
			//azzera timer volume
			volumeTimer=0;
		}
	
		if (are_flags_active==0){
			//Pulsante centrale
			if (modality==1){
				// This centre button has no action; it only fills the middle of the bar in mode 1.
				GUI.Button (new Rect (Screen.width/4, Screen.height-Screen.width/dividerWidth-adMobHeight, Screen.width/2, Screen.width/dividerWidth), "", centrale);
			}else{
			//Pulsante Norledor & Track
				if(GUI.Button (new Rect (Screen.width-Screen.width/2-2, Screen.height-Screen.width/dividerWidth-adMobHeight, Screen.width/4+2, Screen.width/dividerWidth), "", norledor)){
					// In mode 2 the two middle cells become the norledor popup button and the song
					// list button, each with the same exclusive toggle.
					if(norledor_popup_active!=1){
						CloseEveryPopup();
					}
					if (norledor_popup_active==0){
						norledor_popup_active=1;
					}else if(norledor_popup_active==1){
						norledor_popup_active=0;
					}
				}
					if(GUI.Button (new Rect (Screen.width-Screen.width/1.3333f-2, Screen.height-Screen.width/dividerWidth-adMobHeight, Screen.width/4+2, Screen.width/dividerWidth), "", track)){
						
					if(norledor_slider_active!=1){
						CloseEveryPopup();
					}
					if (norledor_slider_active==0){
						norledor_slider_active=1;
					}else if(norledor_slider_active==1){
						norledor_slider_active=0;
					}
				}
			}

          
				//Tasto Volume
				if (GUI.Button (new Rect (0, Screen.height-Screen.width/dividerWidth-adMobHeight, Screen.width/4, Screen.width/dividerWidth), "", vol)){
					if(volumeActive!=1){
						CloseEveryPopup();
					}
					if (volumeActive==0){
						volumeActive=1;
					}else if(volumeActive==1){
						volumeActive=0;
					}
				}
				//Tasto Info
				if (GUI.Button (new Rect (Screen.width-Screen.width/4-2, Screen.height-Screen.width/dividerWidth-adMobHeight, Screen.width/4+2, Screen.width/dividerWidth), "", info)){
					if(info_popup_active!=1){
						CloseEveryPopup();
					}
					if (info_popup_active==0){
						info_popup_active=1;
					}else if(info_popup_active==1){
						info_popup_active=0;
					}
				}
			
		}
		//Menu a scomparsa bandiere

			if(flagsActive==1){
			// The panel moves Time.deltaTime*1000 pixels per pass; at 60 fps this is about 16.7
			// pixels, so a 1000-pixel-wide screen takes about 60 passes. At 0 it locks in place
			// and hides the bottom bar.
			if(slideWidth>0){
				render_flags=1;
				slideWidth-=Time.deltaTime*1000;
			}else{
				slideWidth=0;
				are_flags_active=1;
			}
	
			}else if(slideWidth<Screen.width){
			// Sliding back out shows the bottom bar again at once. render_flags stays 1 until the
			// offset reaches Screen.width, so the panel is drawn for the whole way out.
			slideWidth+=Time.deltaTime*1000;
			are_flags_active=0;
			}else{
			render_flags=0;
			slideWidth=Screen.width;
			}

		if(render_flags==1){	
			GUI.Box ( new Rect (-slideWidth, -adMobHeight, Screen.width, Screen.height), "");
		}

		if(render_flags==1){
			for(int i=0;i<32;i++){
				// Flags i is shown at its grid slot shifted left by slideWidth. A tap applies
				// texture i+1 (1 to 32) to "Corpo" and "Manico", saves it as CurrentFlag and
				// starts the slide-out.
				if(GUI.Button(new Rect(column[i]-slideWidth,row[i],Screen.width/4,flagHeight), "",flags[i])){
					GameObject.Find("Corpo").renderer.material.mainTexture=(Texture2D)Resources.Load("FlagsTexture/"+(i+1));
					GameObject.Find("Manico").renderer.material.mainTexture=(Texture2D)Resources.Load("FlagsTexture/"+(i+1));
					PlayerPrefs.SetInt("CurrentFlag", i+1);
					flagsActive=0;
				}
			}
		}
		// Drawn after the bars and flags so the tutorial image covers them until it is dismissed.
		if(is_tutorial_done==0){
			//Tutorial
			GUI.Box(new Rect(0, Screen.height/2 - Screen.width*0.8f,Screen.width, Screen.width*1.6f), "", tutorial);
		}
		//Info
		if (info_popup_active==1){
			// The whole popup image is one button that opens a web page; the close button drawn
			// after it sits at its top-right corner.
			if(GUI.Button(new Rect(Screen.width-Screen.width/1.05f, Screen.height/2.15f-Screen.width/3f, Screen.width/1.1f, Screen.width/1.6f), "",info_popup)){
				Application.OpenURL("http://www.developer.example/");
			}
			if(GUI.Button(new Rect(Screen.width-Screen.width/10f, Screen.height/2.15f-Screen.width/2.65f, Screen.width/10f, Screen.width/10f), "",btn_close)){
				CloseEveryPopup();
			}
		}
		
		//Norledor
		if (norledor_popup_active==1){
			// The two transparent buttons split the lower part of the image: the left one only
			// closes the popup, and the right one opens a web page.
			GUI.Box(new Rect(Screen.width-Screen.width/1.05f, Screen.height/2.15f-Screen.width/3f, Screen.width/1.1f, Screen.width/1.6f), "",norledor_popup);
			if (GUI.Button (new Rect (Screen.width-Screen.width/1.05f, Screen.height/2.15f+Screen.width/13, Screen.width/2.2f, Screen.width/4.6f), "")){
				norledor_popup_active=0;
			}
			//link LIKE
				if (GUI.Button (new Rect (Screen.width-Screen.width/1.05f+Screen.width/2.2f, Screen.height/2.15f+Screen.width/13, Screen.width/2.2f, Screen.width/4.6f), "")){
					Application.OpenURL("http://www.band.example/");
			}
			if(GUI.Button(new Rect(Screen.width-Screen.width/10f, Screen.height/2.15f-Screen.width/2.65f, Screen.width/10f, Screen.width/10f), "",btn_close)){
				CloseEveryPopup();
			}
		}
		if(norledor_slider_active==1){
			
		
			GUI.Box(new Rect(Screen.width-Screen.width/1.1f, Screen.height/2f-Screen.width*0.55f,Screen.width/1.2f,Screen.width*1), "",norledor_scroll);
			
			//pulsante chiudi
			if(GUI.Button(new Rect(Screen.width-Screen.width/7.65f, Screen.height/2f-Screen.width*0.595f, Screen.width/10f, Screen.width/10f),"" ,btn_close)){
				CloseEveryPopup();
			}
			
			// Rectangles inside the group are relative to its corner. Each pass of the loop draws
			// two rows for songs i*2 and i*2+1, at y = width*(i/5) and that plus width*0.1; for
			// i=2 that is songs 4 and 5 at 0.4 and 0.5 of the width.
			GUI.BeginGroup(new Rect(Screen.width-Screen.width/1.11f,Screen.height/2f-Screen.width*0.6f+Screen.width*0.228f,Screen.width/1.223f,Screen.width*0.814f));
			for(int i=0;i<=3;i++){
				if(GUI.Button(new Rect(0,Screen.width*(i/5f),Screen.width/1.223f,Screen.width*0.1f ),songnames[i*2],norledor_scroll_item2)){
					// Tapping the playing song stops everything and clears the selection. Tapping
					// another song records it, stops and unloads the others, then loads "Songs/"
					// plus the slot number into that slot and plays it.
					if(song_active_number==i*2){
						StopEverySong();
						song_active_number=-1;
					}else{

						if (GoogleAnalytics.instance) {
							GoogleAnalytics.instance.LogScreen("Canzone in esecuzione: "+songnames[i*2]);
						}

						song_active_number=i*2;
						StopEverySong();
						song_object[i*2+1].audio.clip = (AudioClip)Resources.Load("Songs/"+(i*2+1));
						song_object[i*2+1].audio.Play();
					}
				}
				if(GUI.Button(new Rect(0,Screen.width*0.1f+Screen.width*(i/5f),Screen.width/1.223f,Screen.width*0.1f ),songnames[i*2+1],norledor_scroll_item)){
					if(song_active_number==i*2+1){
						StopEverySong();
						song_active_number=-1;
					}else{

						if (GoogleAnalytics.instance) {
							GoogleAnalytics.instance.LogScreen("Canzone in esecuzione: "+songnames[i*2+1]);
						}

						song_active_number=i*2+1;
						StopEverySong();
						song_object[i*2+2].audio.clip = (AudioClip)Resources.Load("Songs/"+(i*2+2));
						song_object[i*2+2].audio.Play();
					}
				}
				// Shows the speaker icon at the right end of the row of the selected song.
				if(song_active_number==i*2){
					GUI.Box( new Rect(Screen.width/1.223f/1.13f, Screen.width*(i/5f)+Screen.width/65, Screen.width/15, Screen.width/15 ),"",volumeicon);
				}else if(song_active_number==i*2+1){
					GUI.Box( new Rect(Screen.width/1.223f/1.13f, Screen.width*0.1f+(Screen.width*(i/5f)+Screen.width/65), Screen.width/15, Screen.width/15 ),"",volumeicon);
				}
			
			}
			GUI.EndGroup();
		}
		
		// When online, the ad strip is covered by a plain box. When offline, a banner is drawn
		// there instead, and tapping it opens a web page.
		if(is_online){
			GUI.Box (new Rect (0, Screen.height-adMobHeight, Screen.width, adMobHeight), "", centrale);
		}else if (GUI.Button (new Rect (0, Screen.height-adMobHeight, Screen.width, adMobHeight), "", ad_banner)){
			Application.OpenURL("http://www.developer.example/portfolio/other-game/");
		}
	}
}
