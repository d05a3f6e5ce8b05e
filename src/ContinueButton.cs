using UnityEngine; 
public class ContinueButton : MonoBehaviour {
	public void OnMouseEnter() { 
		renderer.material.color = Color.red; 
	} 
	public void OnMouseExit() { 
		renderer.material.color = Color.white; 
	} 
	public void OnMouseUp() { 
	// This resets only playerStats.PlayerIsDead, while enemyAI reads mainMenu.PlayerIsDead, a
	// separate static.
	playerStats.PlayerIsDead = false; 
	Application.LoadLevel(1);
	} 
}
