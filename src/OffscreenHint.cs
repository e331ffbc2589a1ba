/// <summary>
/// When shown and enabled, draws hintTexture at the edge of this team's camera view, in the
/// direction of this object, whenever the object lies outside that view; ShowHint, HideHint and
/// DisableHint switch it like Hint does.
/// </summary>
[System.Serializable]
public class OffscreenHint : UnityEngine.MonoBehaviour{
	
	public UnityEngine.Texture hintTexture;
	
	private bool isEnabled=true;
	
	private bool isShown=false;
	
	private string teamColor;
	
	private UnityEngine.Camera cam;
	
	private float scale_x;
	
	private float scale_y;
	
	
	public OffscreenHint():
		base(){
	}
	
	
	public virtual void  Awake (){
		teamColor = gameObject.tag;
		if (teamColor == "Red Team") {
			cam = UnityEngine.GameObject.Find("Red Team Camera").camera;
		}
		if (teamColor == "Blue Team") {
			cam = UnityEngine.GameObject.Find("Blue Team Camera").camera;
		}
		// pixelWidth is a float, so for 800 px this gives 750/800 ≈ 0.938; it pulls the box in
		// from the right and bottom edges so the 50 px box fits.
		scale_x = ((cam.pixelWidth - 50) / cam.pixelWidth);
		scale_y = ((cam.pixelHeight - 50) / cam.pixelHeight);
	}
	
	
	public virtual void  OnGUI (){
		if ((!isEnabled || !isShown)) {
			return;
		}
		var v=cam.WorldToViewportPoint(transform.position);
		if ((((v.x < 0) || (v.x > 1)) || ((v.y < 0) || (v.y > 1)))) {
			// Recenters the viewport point so the camera center is the origin; the branch below
			// divides by the coordinate with the larger magnitude, which is over 0.5 here, so no
			// division is by zero.
			v = new UnityEngine.Vector3((v.x - 0.5F), (v.y - 0.5F), 0);
			UnityEngine.Vector3 v2;
			if (((v.x * v.x) <= (v.y * v.y))) {
				if ((v.y <= 0)) {
					// For example, v = (0.2, -0.6) gives (0.667, 1), the top of viewport space,
					// which GUI coordinates, measured from the top, place at the bottom edge
					// two-thirds across.
					v2 = new UnityEngine.Vector3((0.5F - (v.x / (2 * v.y))), 1, 0);
				} else {
					v2 = new UnityEngine.Vector3((0.5F + (v.x / (2 * v.y))), 0, 0);
				}
			} else {
				if ((v.x <= 0)) {
					v2 = new UnityEngine.Vector3(0, (0.5F + (v.y / (2 * v.x))), 0);
				} else {
					v2 = new UnityEngine.Vector3(1, (0.5F - (v.y / (2 * v.x))), 0);
				}
			}
			v2 = cam.ViewportToScreenPoint(v2);
			// Pulls the point toward the camera rectangle's minimum corner so the 50-pixel box,
			// drawn right and down from it, stays inside.
			v2.x = ((scale_x * (v2.x - cam.pixelRect.xMin)) + cam.pixelRect.xMin);
			v2.y = ((scale_y * (v2.y - cam.pixelRect.yMin)) + cam.pixelRect.yMin);
			UnityEngine.GUI.Box(new UnityEngine.Rect(v2.x, v2.y, 50, 50), hintTexture);
		}
	}
	
	
	public virtual void  ShowHint (string teamColor){
		if (!isEnabled) {
			return;
		}
		if (teamColor == this.teamColor) {
			isShown = true;
		}
	}
	
	
	public virtual void  HideHint (string teamColor){
		if (teamColor == this.teamColor) {
			isShown = false;
		}
	}
	
	
	public virtual void  EnableHint (){
		isEnabled = true;
	}
	
	
	public virtual void  DisableHint (){
		isEnabled = false;
		isShown = false;
	}
}
