using UnityEngine; 
public class melee : MonoBehaviour { 
	public int damage = 25; //weapon damage
	public float distance; // distance to object that beeing attacked
	public float maxDistance = 4.0f; //max attacking distance
	public Transform player; //player entity
	public void Update() { 
	if (Input.GetButtonDown("Fire1")) { //if we adttacking
		player.animation.Play("ORC_2W_L_swing_high_straight_down"); //play melee animation
		RaycastHit hit; //hit point
			// The ray has no length limit and stops at the first collider, and maxDistance is
			// checked afterwards.
			if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit)) {
			distance = hit.distance; //calcutale distance
				// DontRequireReceiver lets walls and other objects without ApplyDamage be hit
				// without an error.
				if (distance < maxDistance) hit.transform.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); //deal damage to enemy
		} //player hit point
	   } //Fire1
	} //update
}
