/// <summary>
/// Makes an object carriable: Trigger asks a touching Carrier to pick it up, stopSim freezes its
/// rigidbody while held or placed, and startSim restores physics and ignores new pickups for half a
/// second after a drop.
/// </summary>
[System.Serializable][UnityEngine.RequireComponent(typeof(UnityEngine.Rigidbody))]
public class Pickup : UnityEngine.MonoBehaviour{
	
	public UnityEngine.Vector3 pos=UnityEngine.Vector3.zero;
	
	public UnityEngine.Quaternion rot=UnityEngine.Quaternion.Euler(90, 90, 0);
	
	private bool wasdropped=false;
	
	
	public Pickup():
		base(){
	}
	
	
	public virtual void  Trigger (UnityEngine.Collider other){
		if (!wasdropped) {
			if (other.GetComponent(typeof(Carrier))) {
				var status=UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(Carrier)), "PickUp", new System.Object[]{gameObject}, typeof(UnityEngine.MonoBehaviour));
				if ((bool)status) {
					// Carrier.PickUp has already set the local position to holdPosition, so pos
					// adds on top; with the defaults the item ends at (0, 0, 1).
					transform.localPosition = (transform.localPosition + pos);
					transform.localRotation = rot;
				}
			}
		}
	}
	
	
	public virtual void  stopSim (){
		rigidbody.isKinematic = true;
		rigidbody.detectCollisions = false;
	}
	
	
	public virtual System.Collections.IEnumerator startSim (){
		wasdropped = true;
		rigidbody.isKinematic = false;
		rigidbody.detectCollisions = true;
		yield return new UnityEngine.WaitForSeconds(0.5f);
		wasdropped = false;
	}
}
