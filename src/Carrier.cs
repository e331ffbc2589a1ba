/// <summary>
/// Holds one item at a time: PickUp parents a free item here and freezes its physics, DropOff
/// releases it and restarts physics, and each change sends StartHints or StopHints upward for hint
/// handlers.
/// </summary>
[System.Serializable]
public class Carrier : UnityEngine.MonoBehaviour{
	
	public UnityEngine.GameObject carriedObject;
	
	public UnityEngine.Vector3 holdPosition=UnityEngine.Vector3.forward * 1f;
	
	
	public Carrier():
		base(){
	}
	
	
	public virtual bool PickUp (UnityEngine.GameObject @object){
		// Items that already have a parent, such as one held by another carrier or sitting in a
		// Dropoff, are refused with false.
		if ((!carriedObject && !@object.transform.parent)) {
			@object.transform.parent = transform;
			@object.transform.localPosition = holdPosition;
			carriedObject = @object;
			UnityScript.Lang.UnityRuntimeServices.Invoke(carriedObject.GetComponent(typeof(Pickup)), "stopSim", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
			SendMessageUpwards("StartHints", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
			return true;
		} else {
			return false;
		}
	}
	
	
	public virtual UnityEngine.GameObject DropOff (){
		if (carriedObject) {
			carriedObject.transform.parent = null;
			UnityScript.Lang.UnityRuntimeServices.Invoke(carriedObject.GetComponent(typeof(Pickup)), "startSim", new System.Object[]{}, typeof(UnityEngine.MonoBehaviour));
			var last=carriedObject;
			carriedObject = null;
			SendMessageUpwards("StopHints", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
			return last;
		} else {
			return null;
		}
	}
}
