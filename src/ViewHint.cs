/// <summary>
/// Receives StartHints and StopHints, sent upward by Carrier on pickup and drop, and passes them to
/// every active Hint and OffscreenHint in the scene with this object's team tag, so only that
/// team's hints change.
/// </summary>
[System.Serializable]
public class ViewHint : UnityEngine.MonoBehaviour{

	private string teamColor;
	
	
	public ViewHint():
		base(){
	}
	
	
	public virtual void  Awake (){
		teamColor = gameObject.tag;
	}
	
	
	public virtual void  StartHints (){
		var hints=UnityEngine.Object.FindObjectsOfType(typeof(Hint)) as Hint[];
		foreach (Hint hint in hints) {
			hint.ShowHint(teamColor);
		}
		var offscreenHints=UnityEngine.Object.FindObjectsOfType(typeof(OffscreenHint)) as OffscreenHint[];
		foreach (OffscreenHint offscreenHint in offscreenHints) {
			offscreenHint.ShowHint(teamColor);
		}
	}
	
	
	public virtual void  StopHints (){
		var hints=UnityEngine.Object.FindObjectsOfType(typeof(Hint)) as Hint[];
		foreach (Hint hint in hints) {
			hint.HideHint(teamColor);
		}
		var offscreenHints=UnityEngine.Object.FindObjectsOfType(typeof(OffscreenHint)) as OffscreenHint[];
		foreach (OffscreenHint offscreenHint in offscreenHints) {
			offscreenHint.HideHint(teamColor);
		}
	}
}
