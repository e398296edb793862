using UnityEngine;

/// <summary>
/// The player's health; each hit is taken off hp and shown on the level's HUD.
/// </summary>
public class PlayerHP : MonoBehaviour {
	public int hp = 1000;
	
	public void OnDamage(int damage){
		hp -= damage;
		// GameUI shows the new life; GameManager takes the damage.
		if(GameUI.Instance != null)
			GameUI.Instance.SetLife(hp);
		if(GameManager.Instance != null)
			GameManager.Instance.SetLife(damage);
	}
}
