/*
 * Highlights red on hover; on click clears the shared dead flag and loads level 1.
 */
using UnityEngine; 
public class ContinueButton : MonoBehaviour {
	public void OnMouseEnter() { 
		renderer.material.color = Color.red; 
	} 
	public void OnMouseExit() { 
		renderer.material.color = Color.white; 
	} 
	public void OnMouseUp() { 
	mainMenu.PlayerIsDead = false; 
	Application.LoadLevel(1);
	} 
}
