/// <summary>
/// While a same-team Carrier stays in its trigger, takes its item through Carrier.DropOff, fixes it
/// here at pos and rot, and adds one point to the team status chosen in Awake, until capacity items
/// are held.
/// </summary>
[System.Serializable]
public class Dropoff : UnityEngine.MonoBehaviour{
	
	public int capacity=1;
	
	public UnityEngine.Vector3 pos=UnityEngine.Vector3.zero;
	
	public UnityEngine.Quaternion rot=UnityEngine.Quaternion.Euler(90, 90, 0);
	
	/// <summary>
	/// Set by tag in Awake; it stays null for other tags, so deliveries then score nothing.
	/// </summary>
	private object teamStatus;
	
	private int received=0;
	
	
	public Dropoff():
		base(){
	}
	
	
	public virtual void  Awake (){
		if (CompareTag("Red Team")) {
			teamStatus = UnityEngine.Object.FindObjectOfType(typeof(RedTeamStatus));
		}
		if (gameObject.tag == "Blue Team") {
			teamStatus = UnityEngine.Object.FindObjectOfType(typeof(BlueTeamStatus));
		}
	}
	
	
	public virtual void  OnTriggerStay (UnityEngine.Collider other){
		if (received >= capacity) {
			return;
		}
		// Accepts a collider whose tag matches this object's tag or its grandparent's tag.
		if ((!CompareTag(other.tag) && !transform.parent.parent.CompareTag(other.tag))) {
			return;
		}
		if (other.GetComponent(typeof(Carrier))) {
			var dropped=UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(Carrier)), "DropOff", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour)) as UnityEngine.GameObject;
			if (dropped) {
				SendMessageUpwards("DropOff", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
				received++;
				// take runs after DropOff has restarted the item's physics, and stops it again so
				// the item stays put in the slot.
				take(dropped);
				if ((teamStatus != null)) {
					UnityScript.Lang.UnityRuntimeServices.Invoke(teamStatus, "addPoints", new System.Object[]{1}, typeof(UnityEngine.MonoBehaviour));
				}
			}
		}
	}
	
	
	public virtual void  take (UnityEngine.GameObject battery){
		UnityScript.Lang.UnityRuntimeServices.Invoke(battery.GetComponent(typeof(Pickup)), "stopSim", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
		battery.transform.parent = transform;
		battery.transform.localPosition = pos;
		battery.transform.localRotation = rot;
	}
}
