/*
 * Runs the whole interface of a turn-based land and grain game with Unity's immediate-mode GUI.
 * OnGUI draws most windows every frame in a 1024x768 design space scaled to the screen. A window
 * is shown or hidden by HOTween relative tweens that move its public Rect field 1000 units onto or
 * off that area. Button handlers inside the window functions start those tweens and call the
 * GameScript on the same GameObject. Submitting a turn passes the simulation's result code through
 * the report window's exit tween to myTweenCallback, which opens the next window and keeps the
 * code in simError.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

public class GUIScript : MonoBehaviour 
{
	// Scaling GUI 
	
	//The width (x-axis) and the height (y-axis) of your design.
	private float nativeWidth = 1024.0f; //1024
	private float nativeHeight = 768.0f; //768
	
	
	/// <summary>
	/// Played by the buttons before they act, except the button that quits.
	/// </summary>
	public AudioSource tap;
	
	/// <summary>
	/// Window rects start outside the 1024x768 design area and are moved only by relative HOTween
	/// tweens. These add the given Rect to the current value, and with zero width and height only
	/// the position changes. mainRect starts at x 1104, and Start moves it by -1000 to x 104.
	/// </summary>
	public Rect mainRect 		= new Rect(1104.0f, 103, 420, 561);
	public Rect rulesRect 		= new Rect(724.0f, 19.0f, 800.0f, 730.0f);
	public Rect quitRect 		= new Rect(1124.0f, 144.0f, 400.0f, 480.0f);
	/// <summary>
	/// Starts at x -990; Play adds 1000, giving x 10.
	/// </summary>
	public Rect reportRect 		= new Rect(-990.0f, 14.0f, 430.0f, 740.0f);
	/// <summary>
	/// Starts at y -1080; Play adds 1000, giving y -80.
	/// </summary>
	public Rect statusRect 		= new Rect(390.0f, -1080.0f, 290.0f, 340.0f);
	/// <summary>
	/// Starts at x 1540; Play subtracts 1000, giving x 540.
	/// </summary>
	public Rect tradeRect 		= new Rect(1540.0f, 178.0f, 480.0f, 590);
	/// <summary>
	/// All six error windows wait at y 1179, below the design area. myTweenCallback moves the
	/// matching one up by 1000 to y 179, and its dismiss button moves it back.
	/// </summary>
	public Rect errorRect1 		= new Rect(304.0f, 1179.0f, 415.0f, 410.0f);
	public Rect errorRect2 		= new Rect(304.0f, 1179.0f, 415.0f, 410);
	public Rect errorRect3 		= new Rect(304.0f, 1179.0f, 415.0f, 410);
	public Rect errorRect4 		= new Rect(304.0f, 1179.0f, 415.0f, 410);
	public Rect errorRect5 		= new Rect(304.0f, 1179.0f, 415.0f, 410);
	public Rect errorRect6 		= new Rect(304.0f, 1179.0f, 415.0f, 410);
	/// <summary>
	/// Both wait at y 1134 and show at y 134; the game-over window's button swaps one for the
	/// other.
	/// </summary>
	public Rect gameOverRect 	= new Rect(304.0f, 1134.0f, 415.0f, 500);
	public Rect playAgainRect 	= new Rect(304.0f, 1134.0f, 415.0f, 500);
	/// <summary>
	/// Shown at y 194 after a turn whose code was 0.
	/// </summary>
	public Rect newYearRect 	= new Rect(304.0f, 1194.0f, 415.0f, 380);
	/// <summary>
	/// Shown at y 84 when the simulation returns 999; OnGUI also draws it only while simError is
	/// 999.
	/// </summary>
	public Rect endReportRect	= new Rect(192.0f, 1084.0f, 640.0f, 600);
	
	
	/// <summary>
	/// Both are toggled in the report window; OnGUI draws the status and trade windows only while
	/// their flag is true.
	/// </summary>
	private bool showTradeWindow	= true;
	private bool showStatusWindow = true;
	/// <summary>
	/// Trade direction; Update sends sellAcres to GameScript each frame, and DoTrade keeps exactly
	/// one of the two flags true.
	/// </summary>
	private bool sellAcres = true;
	private bool buyAcres = false;
	/// <summary>
	/// Flag values from before this call's toggles, used to tell which toggle the user changed.
	/// </summary>
	private bool oldSellAcres = false;
	private bool oldBuyAcres = false;
	
	/// <summary>
	/// Result code of the last simulation, chosen by which window myTweenCallback opens for it: 1
	/// to 6 an error window, 7 game over, 999 the end report. It is 666 while the new-year window
	/// is up. OnGUI reads it only to test for 999.
	/// </summary>
	private int simError = 0;
	/// <summary>
	/// Set by the game-over window; OnGUI draws the play-again window only while it is true.
	/// </summary>
	private bool playAgain = false;
	
	private bool inGame = false;
	
	/// <summary>
	/// Scroll offset of the report text, carried between calls because GUI.BeginScrollView returns
	/// the updated value.
	/// </summary>
	private Vector2 scrollPosition = new Vector2(0, 0);
	
	/// <summary>
	/// Viewport inside the report window. clientPos is the larger content area, so 540x400 of
	/// content scrolls inside a 310x310 view.
	/// </summary>
	public Rect scrollPos 		= new Rect(60.0f,150.0f,310.0f,310.0f);
	public Rect clientPos 		= new Rect (60.0f,150.0f,540.0f,400.0f);
	
	public Texture backgroundTexture;
	public GUISkin mySkin;

	/// <summary>
	/// Digit strings entered on the trade window. Update sends them to GameScript every frame, and
	/// the Decided button resets them to "0".
	/// </summary>
	string amountAcres  = "0";
	string amountBushels  = "0";
	string amountSeed  = "0";
	
	/// <summary>
	/// Each amount has its own native keyboard and a flag that keeps DoTrade polling it until the
	/// user finishes.
	/// </summary>
	TouchScreenKeyboard keyboardAcres;
	bool keyboardPressedAcres = false;
	TouchScreenKeyboard keyboardBushels;
	bool keyboardPressedBushels = false;
	TouchScreenKeyboard keyboardSeed;
	bool keyboardPressedSeed = false;
	
	GameScript gameScript;
	
	
	// Use this for initialization
	void Start () {
		
		// Slides the title window from x 1104 to x 104 over three seconds.
		HOTween.To(this, 3.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(-1000.0f, 0, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));
		
		// Update and every window function call this component, so GameScript must be on the same
		// GameObject.
		gameScript  = GetComponent<GameScript>();
		inGame = false;
		
	}
	
	void Update() {
	
		// Runs every frame, so GameScript has the current typed amounts and trade direction even
		// before the turn is submitted.
		gameScript.updateStatusRoll(amountBushels, amountAcres, amountSeed, this.sellAcres);
	
	}
		
		
	/*** TITLE PAGE ***/		
 	void DoMainMenu (int windowID) {
 	
 		
		GUILayout.BeginVertical();
		
		GUILayout.Space(60);
		GUILayout.Label("Ruler of Egypt", "Heading");
		GUILayout.Space(30);
		
		GUILayout.Label("Godfather of Economy Simulation.", "Body");
		GUILayout.Space(20);
		
		// Play moves the title window down out of view (y 103 to 1103) and brings the report,
		// trade and status windows in. The error, new-year and play-again buttons apply these same
		// offsets again later.
		if (GUILayout.Button("Play"))
		{
			
			Ads.ShowVideoAd();
			
			tap.Play();
			inGame = true;
			HOTween.To(this, 2.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(0f, 1000f, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));

			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",
                                                     new Rect(1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseOutQuad));	
           
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",
                                                     new Rect(-1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseOutQuad));
           
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",
                                                     new Rect(0f, 1000, 0, 0),true)
           .Ease(EaseType.EaseOutQuad));
           

		}
	
		// Rules and Exit both move the title window 1000 left and their own window 1000 left.
		// Their Back and stay buttons add 1000 to both, which restores the positions.
		if (GUILayout.Button("Rules"))
		{
			tap.Play();
			
			HOTween.To(this, 2.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(-1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));
                                                     
			HOTween.To(this, 2.0f, new TweenParms().Prop("rulesRect",
                                                     new Rect(-1000f, 0, 0, 0), true)
           .Ease(EaseType.EaseInOutBack));
		}
		
		if (GUILayout.Button("Exit"))
		{
			tap.Play();
			
			HOTween.To(this, 2.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(-1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));
           
           HOTween.To(this, 2.0f, new TweenParms().Prop("quitRect",
                                                     new Rect(-1000f, 0, 0, 0), true)
           .Ease(EaseType.EaseInOutBack));
		}
		
		GUILayout.EndVertical();
		
		// The drag area is larger than any window, so the whole window acts as a handle. OnGUI
		// discards this window's returned rect, so a drag does not persist.
		GUI.DragWindow(new Rect(0, 0, 10000, 10000));
		
	}
	
	
	void DoRules (int windowID) {

		GUILayout.BeginVertical();
		
		GUILayout.Space(60);
		GUILayout.Label("Rules", "Heading");
		GUILayout.Space(30);
		GUILayout.Label( "In this game you direct Pharaoh of Egypt, Ramses II, how to manage his realm. \n" +
		"The realm initially has 1,000 acres, 100 people and 3,000 bushels of grain in storage.\n\n"+
		"You may buy and sell land with your neighboring city-states for bushels of grain."+ 
		" The price \nwill vary between 17 an 26 bushels per acre. You also must use grain to feed your people and \n"+ 
		"as seed to plant the next year's crop.\n\n"+
		"You will quickly find that a certain number of people can only tend a certain amount of \n"+
		"land and that people starve if they are not fed enough. You also have the unexpected to \n"+
		"contend with such as plague, rats destroying stored grain, and variable harvests.\n\n"+ 
		"You will also find that managing just the few resources in this game is not a trivial \n"+
		"job over a period of ten years. The crisis of population density rears its head very rapidly.", "Body");
		GUILayout.Space(20);
		
		if (GUILayout.Button("Back"))
		{
			tap.Play();
			
			HOTween.To(this, 2.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));

			HOTween.To(this, 2.0f, new TweenParms().Prop("rulesRect",
                                                     new Rect(1000f, 0, 0, 0), true)
           .Ease(EaseType.EaseInOutBack));
		}
			
		GUILayout.EndVertical();
		
		GUI.DragWindow(new Rect(0, 0, 10000, 10000));
		
	}
	
	void DoQuit (int windowID) {

		GUILayout.BeginVertical();
		
		GUILayout.Space(60);
		GUILayout.Label("Hero or Zero", "Heading");
		GUILayout.Space(30);
		GUILayout.Label( "Do you really want to quit?\nWhat about your people?", "Body");
		GUILayout.Space(20);
		
		if (GUILayout.Button("Whatever..."))
		{
			// Application.Quit is ignored inside the Unity editor.
			Application.Quit();
		}
		if (GUILayout.Button("Ok. I Stay!"))
		{
			tap.Play();
			
			HOTween.To(this, 2.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(1000f, 0, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));
			
			HOTween.To(this, 2.0f, new TweenParms().Prop("quitRect",
                                                     new Rect(1000f, 0, 0, 0), true)
           .Ease(EaseType.EaseInOutBack));
		}
		
		GUILayout.EndVertical();
		
		GUI.DragWindow(new Rect(0, 0, 10000, 10000));
		
	}
	
	
	
	/*** REPORT WINDOW (MAIN WINDOW) ***/
 	void DoGame (int windowID) {	
		
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Report", "Heading");
		GUILayout.Space(10);
		
		// Begin to constrain all page drawing to be in the region of the scroll area
		
		GUILayout.BeginHorizontal();
		// GUI.BeginScrollView is not a layout call, so it takes no room in the layout group. The
		// Space below reserves the viewport height plus 20 (310 + 20 = 330) so the toggles land
		// under it.
		scrollPosition = GUI.BeginScrollView(scrollPos, scrollPosition, clientPos);

		// The report text is fetched from GameScript on every GUI call.
		GUI.Label(clientPos, gameScript.report(), "Plaintext");
		GUI.EndScrollView();

	
		GUILayout.EndHorizontal();
		
		GUILayout.Space(scrollPos.height + 20);
		
		// These toggles only decide whether OnGUI draws the windows; they do not change the
		// windows' positions.
		showStatusWindow = GUILayout.Toggle(showStatusWindow, "Show Status Roll");
		showTradeWindow = GUILayout.Toggle(showTradeWindow, "Show Trade Roll");
		
		GUILayout.Space(10);
		if (GUILayout.Button("Decided & Pronounced"))
		{
			tap.Play();
			
			// The simulation runs at once. Its code is boxed into the tween's callback parameters,
			// so myTweenCallback receives this value even if simError changes during the 1.5
			// seconds.
			simError = gameScript.doSimulation();
			
			HOTween.To(this, 1.5f,
				new TweenParms().Prop("reportRect", new Rect(-1000f, 0, 0, 0),true)
					.Ease(EaseType.EaseOutQuad).OnComplete(myTweenCallback, simError));
					
			// Trade and status leave in the opposite directions to how Play brought them in.
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, -1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			gameScript.report();
			// Clearing the inputs here also changes what Update sends to GameScript from the next
			// frame on.
			amountAcres = "0";
			amountBushels= "0";
			amountSeed = "0";
		}
		
		GUILayout.EndVertical();
		
		GUI.DragWindow(new Rect(0, 0, 10000, 1000));
	}
	
	
	/// <summary>
	/// Runs when the report window's exit tween ends, and parms[0] is the code captured when the
	/// turn was submitted. Each case records a code in simError and moves the matching window up by
	/// 1000; codes 999 and 7 also show a video ad. Any other code sets simError to 0 and opens no
	/// window.
	/// </summary>
	void myTweenCallback(TweenEvent e)
	{
		switch ((int)e.parms[0]) {
			// Code 0 is stored as 666, so simError is nonzero while the new-year window is up.
			case 0: simError = 666;
					HOTween.To(this, 1f, new TweenParms().Prop("newYearRect",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 999: Ads.ShowVideoAd();
					simError = 999;
					HOTween.To(this, 1.0f, new TweenParms().Prop("endReportRect",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 1 : simError = 1;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect1",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 2: simError =  2;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect2",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 3: simError = 3;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect3",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 4: simError = 4;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect4",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 5: simError = 5;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect5",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 6: simError = 6;
					HOTween.To(this, 1f, new TweenParms().Prop("errorRect6",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			case 7: Ads.ShowVideoAd();
					simError = 7;
					HOTween.To(this, 1f, new TweenParms().Prop("gameOverRect",new Rect(0f, -1000, 0, 0),true)
						.Ease(EaseType.EaseOutQuad));
					break;
			default: simError = 0;
					break;
		}
		Debug.Log(e.parms[0]);
		
	}
	
 	/*** STATUS WINDOW ***/
	void DoStatus (int windowID) {	
		
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Status", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Bushels in store: ", "Plaintext");
		
		// Values arrive as text and are parsed with Convert.ToInt32 to pick the red style at zero
		// or below. Text that is not an integer makes Convert.ToInt32 throw a FormatException.
		GUI.Label (new Rect(200, 150, 200, 200), gameScript.getAvailableBushels(),
			(Convert.ToInt32(gameScript.getAvailableBushels() ) > 0 ? "Plaintext" : "redPlaintext" ));
		
		GUI.Label (new Rect(30, 180, 200, 200), "Available acres: ", "Plaintext");
		
		GUI.Label (new Rect(200, 180, 200, 200), gameScript.getAvailableAcres(), 
			(Convert.ToInt32(gameScript.getAvailableAcres() )> 0 ? "Plaintext" : "redPlaintext" ));
		
		GUI.Label (new Rect(30, 210, 200, 200), "Current Population: ", "Plaintext");
		
		GUI.Label (new Rect(200, 210, 200, 200), gameScript.getPopulation(), "Plaintext");
		
		GUILayout.EndVertical();
		
		
		GUI.DragWindow(new Rect(0, 0, 10000, 1000));
	}
	
 	/*** TRADE WINDOW ***/
	void DoTrade (int windowID) {	
		
		// Snapshot taken before the toggles are drawn; the end of the method compares against it
		// to see which toggle was clicked.
		oldSellAcres = sellAcres;
		oldBuyAcres = buyAcres;
		
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Trade", "Heading");
		GUI.Label (new Rect(30, 150, 200, 200), "How many acres do you wish to trade?", "Plaintext");
		
		sellAcres = GUI.Toggle(new Rect(50, 200, 100, 30), sellAcres, "sell");
		buyAcres = GUI.Toggle(new Rect(130, 200, 100, 30), buyAcres, "buy");
		
		// An invisible button lies over the amount label, so tapping the label opens the device's
		// number keyboard; the label itself cannot be edited.
		if (GUI.Button(new Rect(220,200,100,30), "" , GUIStyle.none)) {
			tap.Play();
			Debug.Log ("btn Acres pressed");
			keyboardAcres = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
			
			keyboardPressedAcres = true;
		}
		
		// OnGUI runs several times per frame, so the keyboard is polled until done. Then empty
		// text becomes "0" and every non-digit is stripped, so "1,200" becomes "1200". Text with
		// no digits at all ends up as an empty string, not "0".
		if (keyboardPressedAcres) {
			if (keyboardAcres.done) {
    			amountAcres = "0";
    			if (keyboardAcres.text != string.Empty) {
        			amountAcres = keyboardAcres.text;
    			}
    			
    			//Removes everything except digits
    			amountAcres = System.Text.RegularExpressions.Regex.Replace(amountAcres, "[^0-9]", "");
    			
    			keyboardPressedAcres = false;
			}
		}
		
		GUI.Label (new Rect(220,200,100,30), amountAcres, "textfield");
		
		GUI.Label (new Rect(30, 250, 200, 200), "How many bushels do you wish to feed your people?", "Plaintext");
		GUI.Label (new Rect(30, 280, 200, 200), "(Each subject needs 20 bushels per year)", "Plaintext");
		// Same tap-to-open and polling pattern as the acres field.
		if (GUI.Button(new Rect(50,330,100,30), "" , GUIStyle.none)) {
			tap.Play();
			Debug.Log ("btn Bushels pressed");
			keyboardBushels = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
			
			keyboardPressedBushels = true;
		}
		if (keyboardPressedBushels) {
			if (keyboardBushels.done) {
    			amountBushels = "0";
    			if (keyboardBushels.text != string.Empty) {
        			amountBushels = keyboardBushels.text;
        			
    			}
    			amountBushels = System.Text.RegularExpressions.Regex.Replace(amountBushels, "[^0-9]", "");
    			keyboardPressedBushels = false;
			}
		}
		
		GUI.Label (new Rect(50,330,100,30), amountBushels, "textfield");
		
		GUI.Label (new Rect(30, 370, 200, 200), "How many acres do you wish to plant with seed?", "Plaintext");
		GUI.Label (new Rect(30, 400, 200, 200), 
			"(Each acre needs 1 bushel of seed and each subject\ncan till 10 acres)", "Plaintext");
		if (GUI.Button(new Rect(50,470,100,30), "" , GUIStyle.none)) {
			tap.Play();
			Debug.Log ("btn Seed pressed");
			keyboardSeed = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
			
			keyboardPressedSeed = true;
		}
		if (keyboardPressedSeed) {
			if (keyboardSeed.done) {
    			amountSeed = "0";
    			if (keyboardSeed.text != string.Empty) {
        			amountSeed = keyboardSeed.text;
        			
    			}
    			amountSeed = System.Text.RegularExpressions.Regex.Replace(amountSeed, "[^0-9]", "");
    			keyboardPressedSeed = false;
			}
		}
		GUI.Label (new Rect(50,470,100,30), amountSeed, "textfield");
		
		GUILayout.EndVertical();
		
		GUI.DragWindow(new Rect(0, 0, 10000, 1000));
		
		// Makes the two toggles act like radio buttons. With sell on, clicking buy sets buy true
		// and leaves sell unchanged, so the second branch turns sell off. Unticking sell instead
		// turns buy on.
		if (sellAcres != oldSellAcres) {
			buyAcres = !sellAcres;
		} else if (buyAcres != oldBuyAcres) {
			sellAcres = !buyAcres;
		}
		
	}
	
	/*** ERROR WINDOW POPULATION ***/
 	void DoError1 (int windowID) {	
		
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), 
			"Oh godlike Pharao!\nThink again: Your city only has "+ gameScript.getAcres()+" acres!\nYou can't sell "+ amountAcres +" acres.", "Plaintext");
		GUILayout.Space(120);
		
		// Each error window's button zeroes simError and moves report, trade and status back by
		// the 1000 units the Decided button took away. It also drops its own window back to y 1179
		// for the next turn.
		if (GUILayout.Button("That makes sense")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect1",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		// Error windows call no DragWindow, and OnGUI discards their returned rects, so they
		// cannot be moved.
		GUILayout.EndVertical();
		
	}
	
		/*** ERROR WINDOW NOT ENOUGH BUSHELS TO BUY ACRES ***/
 	void DoError2 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		// Shows getBushels, whereas the feed and till errors show getAvailableBushels.
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThink again: " +
			"You only have "+ gameScript.getBushels() +" bushels in\nstore, actually! Not enough to buy the acres...\n", "Plaintext");
		GUILayout.Space(120);
		
		if (GUILayout.Button("Hmmm...")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect2",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	/*** ERROR WINDOW NOT ENOUGH BUSHELS TO PEOPLE ***/
 	void DoError3 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThink again: " +
			"You only have "+ gameScript.getAvailableBushels() +" bushels in\nstore, actually! Not enough to feed the people...\n", "Plaintext");
		GUILayout.Space(120);
		
		if (GUILayout.Button("Dammit!")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect3",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** ERROR WINDOW NOT ENOUGH BUSHELS TO TILL ***/
 	void DoError4 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThink again: " +
			"You only have "+ gameScript.getAvailableBushels() +" bushels in\nstore, actually! Not enough to till the acres...\n", "Plaintext");
		GUILayout.Space(120);
		
		if (GUILayout.Button("What the f...!")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect4",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	/*** ERROR WINDOW NOT ENOUGH ACRES TO PLANT ***/
 	void DoError5 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThink again: " +
			"You only have "+ gameScript.getAvailableAcres() +" acres\nto plant seed on...\n", "Plaintext");
		GUILayout.Space(120);
		
		if (GUILayout.Button("Doh!")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect5",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** ERROR WINDOW NOT ENOUGH PEOPLE ***/
 	void DoError6 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Error", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThink again: " +
			"You only have "+ gameScript.getPopulation() +" people\nat command\n", "Plaintext");
		GUILayout.Space(120);
		
		if (GUILayout.Button("Why...?")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("errorRect6",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** GAME OVER DUE TO POP ERROR ***/
 	void DoGameOver1 (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Game Over", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh Pharao!\nYou starved "+gameScript.getStarved()+" people in one year!\n\n"
										+"Due to this extreme mismanagement you\nhad not only to renounce the throne but\nyou have also been declared national dork.", "Plaintext");
		GUILayout.Space(210);
		
		// Moves the play-again window from y 1134 to 134, and OnGUI now draws it because playAgain
		// is true. The game-over window returns to y 1134.
		if (GUILayout.Button("No good deed...")) {
			tap.Play();
		
			playAgain = true;
	
			
			HOTween.To(this, 1.0f, new TweenParms().Prop("playAgainRect",new Rect(0f, -1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("gameOverRect",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** PLAY AGAIN WINDOW ***/
 	void DoPlayAgain (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Another Game?", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh Pharao!\nDo you wish to play again?", "Plaintext");
		GUILayout.Space(130);
		
		// Yes starts a fresh game with initGame and brings the game windows back in the same way
		// Play did.
		if (GUILayout.Button("Yes")) {
			Ads.ShowVideoAd();
			
			tap.Play();
			simError = 0;
			
			gameScript.initGame();
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			
			HOTween.To(this, 1f, new TweenParms().Prop("playAgainRect",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		// No also resets the game, then lifts the title window by 1000. Play had moved it to y
		// 1103, so it returns to y 103.
		if (GUILayout.Button("No")) {
		
			gameScript.initGame();
		
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 3.0f, new TweenParms().Prop("mainRect",
                                                     new Rect(0f, -1000, 0, 0),true)
           .Ease(EaseType.EaseInOutBack));

			HOTween.To(this, 1f, new TweenParms().Prop("playAgainRect",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** NEW YEAR WINDOW ***/
 	void DoNewYear (int windowID) {	
		GUILayout.BeginVertical();
		GUILayout.Space(60);
		GUILayout.Label("Happy new year!", "Heading");
		
		GUI.Label (new Rect(30, 150, 200, 200), "Oh godlike Pharao!\nThis is year "+gameScript.getYear()+" in the reign of 10 years.", "Plaintext");
		GUILayout.Space(100);
		
		// Clears simError from 666 and puts the game windows back for the next turn.
		if (GUILayout.Button("Nice")) {
			tap.Play();
			simError = 0;
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("reportRect",new Rect(1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));	
			HOTween.To(this, 1.5f, new TweenParms().Prop("tradeRect",new Rect(-1000f, 0, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			HOTween.To(this, 1.5f, new TweenParms().Prop("statusRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1f, new TweenParms().Prop("newYearRect",new Rect(0f, 1000, 0, 0),true)
					.Ease(EaseType.EaseOutQuad));
			
		}
		GUILayout.EndVertical();
		
	}
	
	/*** END REPORT WINDOW ***/
	void DoEndReport(int windowID) {
		GUILayout.BeginVertical();
		
		GUILayout.Space(60);
		GUILayout.Label("Judgment Day", "Heading");
		GUI.Label (new Rect(30, 150, 200, 200), gameScript.getEndReport(), "Plaintext");
		GUILayout.Space(310);
		// Resets the game and returns to the title window the same way the play-again No button
		// does. simError stays 999, so OnGUI keeps drawing this window, now at y 1084 below the
		// view.
		if (GUILayout.Button("Please take note"))
		{
			
			gameScript.initGame();
			
			tap.Play();
	
			HOTween.To(this, 1.5f, new TweenParms().Prop("endReportRect",new Rect(0f, 1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
			
			HOTween.To(this, 1.5f, new TweenParms().Prop("mainRect",new Rect(0f, -1000, 0, 0),true)
				.Ease(EaseType.EaseOutQuad));
				
		}
		GUILayout.EndVertical();
		
	}

 	/******************** GUI ************************/
 	void OnGUI() {
 	
 		// The named styles used by the labels (Heading, Body, Plaintext, redPlaintext, textfield)
 		// are looked up in this skin, which is assigned on each call.
 		GUI.skin = mySkin;
        
        // Calc scalefactors
        float scalex = Screen.width / nativeWidth;
        // A 2048x1536 screen, for example, gives 2 and 2. When the two ratios differ, the GUI is
        // stretched rather than letterboxed.
        float scaley = Screen.height / nativeHeight;
        
        // Apply the scalefactors to GUI.matrix so the gui is resized accordingly
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scalex, scaley, 1.0f));
        
	
		// The background fills the design area, so after scaling it covers the whole screen.
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight), backgroundTexture);
		
		// These windows are drawn every frame and hidden only by their position, and each window
		// ID from 0 to 15 must stay unique. The title, rules and quit windows discard the returned
		// rect.
		GUI.Window(0, mainRect, DoMainMenu, "" );
		GUI.Window(1, rulesRect, DoRules, "" );
		GUI.Window(2, quitRect, DoQuit, "" );
	
		// Assigning the returned rect keeps drags of the report, status and trade windows; the
		// tweens also write these fields.
		reportRect  = GUI.Window(3, reportRect, DoGame, "" );	
		
		if (showStatusWindow) statusRect = GUI.Window(4, statusRect, DoStatus, "" );
		if (showTradeWindow) tradeRect 	= GUI.Window(5, tradeRect, DoTrade, "" ); 
		
		GUI.Window(6, errorRect1, DoError1, "" );
		GUI.Window(7, errorRect2, DoError2, "" );
		GUI.Window(8, errorRect3, DoError3, "" );
		GUI.Window(9, errorRect4, DoError4, "" );
		GUI.Window(10, errorRect5, DoError5, "" );
		GUI.Window(11, errorRect6, DoError6, "" );
		
		GUI.Window(12, gameOverRect, DoGameOver1, "" );
		GUI.Window(13, newYearRect, DoNewYear, "" );
		
		// Unlike the other windows, the end report is drawn only while simError is 999.
		if (simError == 999) 
			GUI.Window(14, endReportRect, DoEndReport, "" );
		
		if (playAgain) {
			GUI.Window(15, playAgainRect, DoPlayAgain, "" );
		} 
			
			
	}

}
