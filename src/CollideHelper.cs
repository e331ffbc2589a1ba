/// <summary>
/// Relays each trigger entry to Trigger handlers, such as Pickup, on this object or its ancestors.
/// </summary>
[System.Serializable]
public class CollideHelper : UnityEngine.MonoBehaviour{
	
	public CollideHelper():
		base(){
	}
	
	
	public virtual void  OnTriggerEnter (UnityEngine.Collider other){
		SendMessageUpwards("Trigger", other);
	}
}
