/// <summary>
/// Each LateUpdate, places the camera at a fixed offset from its target and aims at it; without a
/// target it stays put.
/// </summary>
[System.Serializable]
public class CameraMovement : UnityEngine.MonoBehaviour{
	
	public UnityEngine.Transform target;
	
	public float distance=10f;
	
	public float elevationangle=90f;
	
	
	public CameraMovement():
		base(){
	}
	
	
	public virtual void  LateUpdate (){
		if (!target) {
			return;
		} else {
			transform.position = target.position;
			var position=transform.position;
			position.z -= distance;
			transform.position = position;
			// With the defaults, the offset (0, 0, -10) turned 90 degrees about world x becomes
			// (0, 10, 0), which puts the camera straight above the target.
			transform.RotateAround(target.position, UnityEngine.Vector3.right, elevationangle);
			transform.LookAt(target);
		}
	}
}
