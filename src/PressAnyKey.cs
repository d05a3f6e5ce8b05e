/*
 * Returns to level 0 as soon as any key is pressed.
 */
using UnityEngine; 
public class PressAnyKey : MonoBehaviour {
	public void Update () { 
	if (Input.anyKeyDown) Application.LoadLevel(0); 
	}
}
