/*
 * Tests drive the game through Program.Line, with the same text commands the console takes, and
 * check the printed scene report or the scripts' fields. The constructor sends console output to a
 * buffer and runs Main with input that sends OnMouseUp to Continue and then runs one frame, so
 * each test begins in level 1.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

// One class, as the engine's state is static.
public class GameTests {
	readonly StringWriter shown = new();
	public GameTests() { Console.SetOut(shown); Console.SetIn(new StringReader("Continue OnMouseUp\n\n")); Program.Main(); }
	/// <summary>
	/// The buffer is cleared first, so the result holds only what the given lines print.
	/// </summary>
	string Run(params string[] lines) { shown.GetStringBuilder().Clear(); Array.ForEach(lines, Program.Line); return shown.ToString(); }
	static T Find<T>() where T : Component => GameObject.FindObjectsOfType<T>()[0];

	[Fact]
	public void ContinueButton() {
		Application.LoadLevel(0);
		Run("");
		Contains("RGBA(1, 0, 0, 1)", Run("Continue OnMouseEnter"));
		Contains("RGBA(1, 1, 1, 1)", Run("Continue OnMouseExit"));
		mainMenu.PlayerIsDead = true;
		// The load waits for the frame run by the following "" line.
		Contains("level 1", Run("Continue OnMouseUp", ""));
		False(mainMenu.PlayerIsDead);
	}

	[Fact]
	public void PressAnyKey() {
		Application.LoadLevel(2);
		DoesNotContain("level 0", Run("", ""));
		Contains("level 0", Run("space"));
	}

	[Fact]
	public void Spawner() {
		Find<EnemySpawn>().MaxEnemies = 2;
		Contains("Enemy(Clone) (0.0, 0.0, 10.0)", Run(""));
		// The split count is one more than the number of clones printed: one clone after 294 more
		// frames, two after 552 more, and still two, the set MaxEnemies, after 1800 more.
		Equal(2, Run("294").Split("(Clone)").Length);
		Equal(3, Run("552").Split("(Clone)").Length);
		Equal(3, Run("1800").Split("(Clone)").Length);
	}

	[Fact]
	public void Enemy() {
		Find<EnemySpawn>().MaxEnemies = 1;
		Contains("Run", Run("30"));
		Contains("The Enemy Attacked", Run("240"));
		var health = Find<playerStats>().currentHealth;
		Contains("Attack_01", Run("900"));
		InRange(health - Find<playerStats>().currentHealth, 9, 10);
	}

	[Fact]
	public void Melee() {
		var enemy = Find<enemyAI>();
		Run("Fire1");
		Equal(100, enemy.health);
		enemy.transform.position = new Vector3(0, 0, 3);
		Run("Fire1");
		Equal((75, 65f, 45f), (enemy.health, enemy.lookAtDistance, enemy.chaseRange));
		Contains("Die", Run("Fire1", "Fire1", "Fire1"));
		Contains("Kills: 1", Run("20"));
	}

	[Fact]
	public void Player() {
		var stats = Find<playerStats>();
		Run("x", "Player DamagePlayer 100");
		Equal(100, stats.currentHealth);
		Contains("kongregate.stats.submit(Kills, 1)", Run("Player AddKill", "", "Player DamagePlayer 100", ""));
		Equal((2, 100), (Application.loadedLevel, stats.currentHealth));
	}

	[Fact]
	public void Kongregate() {
		// The constructor's output is still in the buffer because no Run has cleared it yet.
		Contains("initAPI('KongregateAPI', 'OnKongregateAPILoaded')", shown.ToString());
		Run("KongregateAPI OnKongregateAPILoaded 42|alice|tok");
		var api = Find<KongregateAPI>();
		Equal((true, 42, "alice", "tok"), (api.isKongregate, api.userId, KongregateAPI.username, api.gameAuthToken));
	}
}
