/// <summary>
/// Plays this object's "activate" animation clip whenever Activate is called or messaged.
/// </summary>
[System.Serializable]
public class ActivateAnimation : UnityEngine.MonoBehaviour{
	
	
	public ActivateAnimation():
		base(){
	}
	
	
	public virtual void  Activate (){
		animation.Play("activate");
	}
}
