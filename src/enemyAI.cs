using UnityEngine; 
public class enemyAI : MonoBehaviour {
	public float distance; //distance between me and the target
	public Transform target; //target human position
	public float lookAtDistance = 25.0f; //distance at wich enemy start to look at the target
	public float chaseRange = 15.0f; //distance at wich he start to run after
	public float attackRange = 1.5f; //ditance at wich enemy start to attack
	public float moveSpeed = 4.0f; //enemy move speed
	public float damping = 6.0f; //speed of turning
	public float attackRepeatTime = 1.5f; //repeate attack delay
	public int enemyDamage = 1; //attack damage
	public int health = 100; //enemy health
	public Transform enemy; //enemy instance
	public float bodyGoneTime = 0.3f; //delay for destroing enemy body
	float attackTime; //time of repeating attack
	public CharacterController controller; //Character controller component
	public float gravity = 20; //gravity
	private Vector3 moveDirection = Vector3.zero; //move direction
	public void Start() { 
		attackTime = Time.time; //time to attack without delay =)
	}
	public void Update () { 
	if (mainMenu.PlayerIsDead == false) {
		distance = Vector3.Distance(target.position, transform.position); //calculate distance between target and enemy
		if (health <= 0) bodyGoneTime -= Time.deltaTime;
		if (bodyGoneTime <= 0) {
			// Destroy takes effect at frame end, so AddKill is sent once per enemy.
			target.SendMessage("AddKill");
             Destroy (this.gameObject); 
         }
		if (health > 0) { //checking, if enemy is alive
			if (distance < lookAtDistance) lookAt(); //look at target
			// Attacking and chasing are exclusive, so inside attackRange the enemy stops moving.
			if (distance < attackRange) attack(); //attack enemy
			else if (distance < chaseRange) chase(); //run and kill it!!! :-)
		} //alive
	} //are u dead?
    	
	} //update
	public void lookAt() {
	var rotation = Quaternion.LookRotation(target.position - transform.position); //calculate rotation vector
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping); //slerp from start position to end posotion
	} //look at function
	public void chase() {
	enemy.animation.Play("Run"); //play run
	float fallSpeed = controller.isGrounded ? 0 : moveDirection.y; //falling speed from the last frame
	moveDirection = transform.forward; //going to our goal
	moveDirection *= moveSpeed; //calculate speed
	moveDirection.y = fallSpeed - gravity * Time.deltaTime; //gravity builds up while falling
	controller.Move(moveDirection * Time.deltaTime); //move enemy
	} //chase function
	public void attack() {
	if (Time.time > attackTime){
	enemy.animation.Play("Attack_01"); //just play attack
	target.SendMessage("DamagePlayer", enemyDamage); //deal damage to the target
	Debug.Log("The Enemy Attacked");
	attackTime = Time.time + attackRepeatTime; //repeat attack when
	} //Time
	} //attack function
	public void ApplyDamage(int damage) {
	health -= damage;
	// Ranges grow with every hit and never shrink, so one hit gives 65 and 45. Four melee hits of
	// 25 kill a 100-health enemy.
	lookAtDistance = (lookAtDistance + 40);
	chaseRange = (chaseRange + 30);
	if (health <= 0) Dead();  
	} //Applay damage
	public void Dead() {
	enemy.animation.Play("Die"); //just play die
	} //Dead function
}
