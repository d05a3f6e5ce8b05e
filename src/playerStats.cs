/*
 * Tracks player health and kills, shows them in two GUI texts, and at zero health submits kills
 * and loads level 2.
 */
using UnityEngine; 
public class playerStats : MonoBehaviour {
	public int maxHealth = 100; 
	public int currentHealth = 100; 
	public GUIText HPText; 
	public int damage = 50;
	public int kills;
	public GUIText killsText; 
	public static bool PlayerIsDead = false; 
	public void DamagePlayer(int enemyDamage) {
	// Holding x while hit cancels the damage.
	if (Input.GetKey("x")) enemyDamage = 0;
	currentHealth -= enemyDamage; 
	} 
	public void Update () { 
	HPText.text = "Health " + currentHealth + " / " + maxHealth; 
	killsText.text = "Kills: " + kills;
	if (currentHealth <= 0) Dead();
	// Dead sets this flag, so in that same frame Respawn clears it and restores health to 100.
	if (mainMenu.PlayerIsDead) Respawn();
	} 
	public void Dead() {
	Application.ExternalCall("kongregate.stats.submit", "Kills", kills);
	mainMenu.PlayerIsDead = true;
	Debug.Log("PlayerDied");
	Application.LoadLevel(2);
	} 
	public void Respawn () {
	mainMenu.PlayerIsDead = false;
	maxHealth = 100;
	currentHealth = maxHealth;
	}
	public void AddKill() {
	kills = (kills + 1);
	}
}
