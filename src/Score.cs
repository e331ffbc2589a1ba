/// <summary>
/// Holds the win condition: Awake finds both team status components, and showScore, drawn on each
/// GUI pass, shows both scores near screen center and sends endGame upward once either reaches
/// scoreToWin.
/// </summary>
[System.Serializable]
public class Score : UnityEngine.MonoBehaviour{

	public UnityEngine.GUISkin guiSkin;
	
	public int scoreToWin=5;

	private RedTeamStatus redTeamStatus;

	private BlueTeamStatus blueTeamStatus;

	public Score():
		base(){
	}
	
	
	public virtual void  Awake (){
		redTeamStatus = ((RedTeamStatus)(UnityEngine.Object.FindObjectOfType(typeof(RedTeamStatus))));
		blueTeamStatus = ((BlueTeamStatus)(UnityEngine.Object.FindObjectOfType(typeof(BlueTeamStatus))));
		UnityEngine.Time.timeScale = 1;
	}
	
	
	public virtual void  showScore (){
		UnityEngine.GUI.skin = guiSkin;
		var blue=blueTeamStatus.score;
		var red=redTeamStatus.score;
		UnityEngine.GUI.Label(new UnityEngine.Rect(((UnityEngine.Screen.width / 2) - 75), ((UnityEngine.Screen.height / 2) - 25), 50, 50), (" " + blue));
		UnityEngine.GUI.Label(new UnityEngine.Rect(((UnityEngine.Screen.width / 2) + 0), ((UnityEngine.Screen.height / 2) - 25), 50, 50), (" " + red));
		// The check repeats on every call, so endGame is sent each time showScore runs while a
		// score is at or above scoreToWin; red is tested first.
		if (red >= scoreToWin) {
			SendMessageUpwards("endGame", "Red Wins!");
		}
		if (blue >= scoreToWin) {
			SendMessageUpwards("endGame", "Blue Wins!");
		}
	}
}
