[System.Serializable]
public class Start : UnityEngine.MonoBehaviour{
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public virtual void  Update (){
		if (UnityEngine.Input.anyKey) {
			// Any key or mouse button loads scene 1, the game scene that the HUD also reloads.
			UnityEngine.Application.LoadLevel(1);
		}
	}
}
