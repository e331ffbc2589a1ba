/// <summary>
/// Aims this object at the nearest robot of another team: Track picks a target within sensorRange,
/// turns toward it at a capped rate and sends OnTarget once aligned, or turns back to the starting
/// yaw and sends OffTarget.
/// </summary>
[System.Serializable]
public class EnemyTracking : UnityEngine.MonoBehaviour{
	
	public float sensorRange=30;
	
	public float turnspeed=180f;
	
	private UnityScript.Lang.Array enemies;
	
	private float defaultAngle;
	
	
	public EnemyTracking():
		base(){
	}
	
	
	public virtual void  Awake (){
		var red=UnityEngine.GameObject.Find("Red Robot");
		var blue=UnityEngine.GameObject.Find("Blue Robot");
		enemies = new UnityScript.Lang.Array();
		// An object tagged Red Team tracks only the blue robot, Blue Team only the red one, and
		// any other tag tracks both.
		if (!gameObject.CompareTag("Red Team")) {
			enemies.Push(red);
		}
		if (!gameObject.CompareTag("Blue Team")) {
			enemies.Push(blue);
		}
		defaultAngle = transform.eulerAngles.y;
	}
	
	
	public virtual void  Track (){
		var enemy=getTarget();
		if ((enemy == null)) {
			rotateTo(defaultAngle);
			SendMessage("OffTarget", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
		} else {
			var relativePosition=enemy.transform.position;
			relativePosition -= transform.position;
			var angle=(UnityEngine.Mathf.Atan2(relativePosition.x, relativePosition.z) * UnityEngine.Mathf.Rad2Deg);
			var angleDif=rotateTo(angle);
			if (((angleDif < 2) && (angleDif > -2))) {
				SendMessage("OnTarget", enemy, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	
	public virtual float rotateTo (float targetAngle){
		var thisAngle=transform.eulerAngles.y;
		var angleDif=UnityEngine.Mathf.DeltaAngle(thisAngle, targetAngle);
		// DeltaAngle gives the shortest signed turn; for example, turnspeed 180 and deltaTime 0.02
		// cap the step at 3.6 degrees, so a 10 degree gap returns 6.4.
		var angleR=UnityEngine.Mathf.Clamp(angleDif, (UnityEngine.Time.deltaTime * -turnspeed), (UnityEngine.Time.deltaTime * turnspeed));
		transform.Rotate(0, angleR, 0);
		// The error left after this frame's turn.
		return (angleDif - angleR);
	}
	
	
	public virtual UnityEngine.GameObject getTarget (){
		UnityEngine.GameObject best=null;
		var closest=sensorRange;
		foreach (UnityEngine.GameObject en in enemies) {
			if ((best == null)) {
				best = en;
				closest = UnityEngine.Vector3.Distance(transform.position, en.transform.position);
			} else {
				var newDistance=UnityEngine.Vector3.Distance(transform.position, en.transform.position);
				if ((newDistance < closest)) {
					closest = newDistance;
					best = en;
				}
			}
		}
		// The first enemy sets closest even when it is out of range, so range is tested only here;
		// an empty list returns null.
		return ((closest < sensorRange) ? best : null);
	}
}
