/*
 * Holds only a static dead flag that other scripts read and set.
 */
using UnityEngine; 
public class mainMenu : MonoBehaviour {
public static bool PlayerIsDead = false;
}
