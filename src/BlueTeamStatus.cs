[System.Serializable]
public class BlueTeamStatus : UnityEngine.MonoBehaviour{
	
	public int score=0;
	
	
	public BlueTeamStatus():
		base(){
	}
	
	
	/// <summary>
	/// Adds the points.
	/// </summary>
	public virtual void addPoints (int n){
		// Scores only ever grow here; Score compares them against scoreToWin every GUI pass.
		score += n;
	}
}
