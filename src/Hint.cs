/// <summary>
/// Shows an in-world marker for one team. Awake spawns the hint prefab as a hidden child at offset,
/// on a layer named for this object's team tag. ShowHint reveals it when the requested team matches
/// and hints are enabled. DisableHint hides it and blocks showing until EnableHint.
/// </summary>
[System.Serializable]
public class Hint : UnityEngine.MonoBehaviour{
	
	public UnityEngine.GameObject hint;
	
	public UnityEngine.Vector3 offset;
	
	private bool isEnabled=true;
	
	private string teamColor;
	
	private UnityEngine.GameObject instance;
	
	
	public Hint():
		base(){
	}
	
	
	public virtual void  Awake (){
		teamColor = gameObject.tag;
		instance = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(hint, transform.position, transform.rotation)));
		instance.transform.parent = transform;
		instance.transform.localPosition = offset;
		if (teamColor == "Red Team") {
			instance.layer = UnityEngine.LayerMask.NameToLayer("Red Hints");
		}
		if (teamColor == "Blue Team") {
			instance.layer = UnityEngine.LayerMask.NameToLayer("Blue Hints");
		}
		instance.renderer.enabled = false;
	}
	
	
	public virtual void  ShowHint (string teamColor){
		if (!isEnabled) {
			return;
		}
		if (teamColor == this.teamColor) {
			instance.renderer.enabled = true;
		}
	}
	
	
	/// <summary>
	/// Hiding ignores isEnabled, so a hint can always be turned off.
	/// </summary>
	public virtual void  HideHint (string teamColor){
		if (teamColor == this.teamColor) {
			instance.renderer.enabled = false;
		}
	}
	
	
	public virtual void  EnableHint (){
		isEnabled = true;
	}
	
	
	public virtual void  DisableHint (){
		isEnabled = false;
		instance.renderer.enabled = false;
	}
}
