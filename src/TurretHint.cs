/// <summary>
/// Activate sends DisableHint up the hierarchy, switching off hints on this object and its
/// ancestors.
/// </summary>
[System.Serializable]
public class TurretHint : UnityEngine.MonoBehaviour{
	
	public TurretHint():
		base(){
	}
	
	
	public virtual void  Activate (){
		SendMessageUpwards("DisableHint", null);
	}
}
