/// <summary>
/// Drives a player from its team's input axes. On each physics step, unless stunned, it sends Fire
/// upward while the fire button is held, moves at speed in the input direction through the
/// CharacterController, and turns toward that direction at up to turnspeed degrees per second.
/// </summary>
[System.Serializable][UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class PlayerMovement : UnityEngine.MonoBehaviour{
	
	public float speed=10f;
	
	public float turnspeed=540f;
	
	public float stuntime=1f;
	
	private bool isStunned=false;
	
	private string horiz_axis;
	
	private string vert_axis;
	
	private string fire_button;
	
	private UnityEngine.CharacterController controller;
	
	
	public PlayerMovement():
		base(){
	}
	
	
	public virtual void  Awake (){
		// Red Team reads the Kbd2 axes and Blue Team the Kbd1 axes; SetAxis can replace either set
		// later.
		if (gameObject.tag == "Red Team") {
			horiz_axis = "Horizontal_Kbd2";
			vert_axis = "Vertical_Kbd2";
			fire_button = "Fire_Kbd2";
		}
		if (gameObject.tag == "Blue Team") {
			horiz_axis = "Horizontal_Kbd1";
			vert_axis = "Vertical_Kbd1";
			fire_button = "Fire_Kbd1";
		}
		controller = ((UnityEngine.CharacterController)(GetComponent(typeof(UnityEngine.CharacterController))));
	}
	
	
	public virtual void  FixedUpdate (){
		if (isStunned) {
			return;
		}
		if (UnityEngine.Input.GetButton(fire_button)) {
			SendMessageUpwards("Fire", null);
		}
		var movement=new UnityEngine.Vector3(UnityEngine.Input.GetAxis(horiz_axis), 0, UnityEngine.Input.GetAxis(vert_axis));
		if ((movement.magnitude == 0)) {
			// With no input the player neither moves nor turns, keeping its current facing.
			return;
		}
		// Normalizing keeps diagonal input at the same speed as straight input.
		movement.Normalize();
		movement *= speed;
		var thisAngle=transform.eulerAngles.y;
		var desiredAngle=(UnityEngine.Mathf.Atan2(movement.x, movement.z) * UnityEngine.Mathf.Rad2Deg);
		var angleDif=UnityEngine.Mathf.DeltaAngle(thisAngle, desiredAngle);
		// Inside FixedUpdate, deltaTime is the fixed step; at 0.02 s the turn is capped at 10.8
		// degrees per step.
		var angleR=UnityEngine.Mathf.Clamp(angleDif, (UnityEngine.Time.deltaTime * -turnspeed), (UnityEngine.Time.deltaTime * turnspeed));
		controller.SimpleMove(movement);
		transform.Rotate(0, angleR, 0);
	}
	
	public virtual System.Collections.IEnumerator Stun (){
		isStunned = true;
		yield return new UnityEngine.WaitForSeconds(stuntime);
		isStunned = false;
	}
	
	public virtual void  SetAxis (string horiz, string vert, string fire){
		horiz_axis = horiz;
		vert_axis = vert;
		fire_button = fire;
	}
}
