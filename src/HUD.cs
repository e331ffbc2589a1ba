/// <summary>
/// Runs the in-game menu as a three-state machine of RUNNING, PAUSED and CREDITS. The Pause button
/// toggles between running and paused. While running, OnGUI draws the score; otherwise it draws the
/// pause menu or the credits. Pausing sets Time.timeScale to 0 and lowers this object's audio
/// volume. endGame slows time, waits, then restores normal speed and loads scene 1.
/// </summary>
[System.Serializable]
public class HUD : UnityEngine.MonoBehaviour{

	public UnityEngine.GUISkin guiSkin;

	public UnityEngine.Texture creditsTexture;
	
	private static int RUNNING=0;

	private static int PAUSED=1;
	
	private static int CREDITS=2;
	
	private int menu_state=RUNNING;
	
	private Score score;

	public HUD():
		base(){
	}
	
	
	public virtual void  Awake (){
		score = ((Score)(UnityEngine.Object.FindObjectOfType(typeof(Score))));
		// timeScale is global and persists across scene loads, so it is reset here in case a pause
		// or end screen left it at 0 or 0.3.
		UnityEngine.Time.timeScale = 1;
	}
	
	
	public virtual void  pauseGame (){
		menu_state = PAUSED;
		gameObject.audio.volume = 0.20F;
		UnityEngine.Time.timeScale = 0;
	}
	
	
	public virtual void  resumeGame (){
		menu_state = RUNNING;
		gameObject.audio.volume = 0.5F;
		UnityEngine.Time.timeScale = 1;
	}
	
	
	public virtual void  Update (){
		if (UnityEngine.Input.GetButtonDown("Pause")) {
			if (menu_state == RUNNING) {
				pauseGame ();
			} else {
				resumeGame ();
			}
		}
	}
	
	public virtual void  OnGUI (){
		if (menu_state == RUNNING) {
			score.showScore ();
		} else {
			UnityEngine.GUI.skin = guiSkin;
			// otherwise do the pause menus
			if (menu_state == PAUSED) {
				showPauseMenu ();
			}
			if (menu_state == CREDITS) {
				showCredits ();
			}
		}
	}
	
	public virtual System.Collections.IEnumerator endGame (string message){
		UnityEngine.Time.timeScale = 0.3F;
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, (UnityEngine.Screen.height / 2) - 50, UnityEngine.Screen.width, 100), message);
		// WaitForSeconds counts scaled time, so at timeScale 0.3 the two seconds last about 6.7
		// real seconds.
		yield return new UnityEngine.WaitForSeconds(2);
		resumeGame ();
		UnityEngine.Application.LoadLevel(1);
	}
	
	public virtual void  showPauseMenu (){
		var menuWidth=100;
		var menuHeight=130;
		// Centers the group; for example, on an 800 by 600 screen the 100 by 130 menu starts at
		// (350, 235).
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(((UnityEngine.Screen.width - menuWidth) / 2), ((UnityEngine.Screen.height - menuHeight) / 2), menuWidth, menuHeight));
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, menuWidth, menuHeight), "Game Paused");
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 40, 80, 20), "Resume")) {
			resumeGame ();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 70, 80, 20), "New Game")) {
			// resumeGame runs first so the new scene does not start with timeScale at 0.
			resumeGame ();
			UnityEngine.Application.LoadLevel(1);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 100, 80, 20), "Credits")) {
			menu_state = CREDITS;
		}
		UnityEngine.GUI.EndGroup();
	}
	
	public virtual void  showCredits (){
		// The credits button is a centered square on the shorter screen side, and clicking
		// anywhere on it returns to the pause menu.
		var shorterSide=((UnityEngine.Screen.height <= UnityEngine.Screen.width) ? UnityEngine.Screen.height : UnityEngine.Screen.width);
		var menuWidth=shorterSide;
		var menuHeight=shorterSide;
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(((UnityEngine.Screen.width - menuWidth) / 2), ((UnityEngine.Screen.height - menuHeight) / 2), menuWidth, menuHeight));
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, menuWidth, menuHeight), creditsTexture)) {
			menu_state = PAUSED;
		}
		UnityEngine.GUI.EndGroup();
	}
	
	public virtual void  showInput (){
		var menuWidth=100;
		var menuHeight=100;
		UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(((UnityEngine.Screen.width - menuWidth) / 2), ((UnityEngine.Screen.height - menuHeight) / 2), menuWidth, menuHeight));
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, menuWidth, menuHeight), "Game Paused");
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 40, 80, 20), "Resume")) {
			resumeGame ();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 70, 80, 20), "New Game")) {
			resumeGame ();
			UnityEngine.Application.LoadLevel(1);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 100, 80, 20), "Credits")) {
			menu_state = CREDITS;
		}
		UnityEngine.GUI.EndGroup();
	}
}
