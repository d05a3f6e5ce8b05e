// Does the engine's part: builds levels, runs frames, passes on input. A line "Object Message [value]"
// sends that message to the object; any other, "[keys...] [frames]", runs frames with those keys held.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// RunFrame calls this to build each loaded level, so it is set before the first load;
		// LoadLevel only records the index, and level 0 is built at the end of the next frame.
		Application.levelBuilder = Build;
		new GameObject("KongregateAPI").AddComponent<KongregateAPI>();
		Application.LoadLevel(0);
		Application.RunFrame();
		while (Console.ReadLine() is string line) Line(line);
	}

	public static void Line(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A first word naming an object plus a message word sends a message; a third word goes as
		// an int when it parses, else as a string, so "Player DamagePlayer 100" passes 100.
		if (words.Length > 1 && GameObject.Find(words[0]) is GameObject target)
			target.transform.SendMessage(words[1], words.Length < 3 ? null : int.TryParse(words[2], out var number) ? number : words[2]);
		else {
			// A trailing integer is the frame count; without one, -1 keeps every word as a key and
			// one frame runs, so "294" runs 294 frames with no keys, "" runs one frame, and "0"
			// still runs one.
			var frames = words.Length > 0 && int.TryParse(words[^1], out var count) ? count : -1;
			Input.Press(frames < 0 ? words : words[..^1]);
			for (var i = Math.Max(frames, 1); i > 0; i--) Application.RunFrame();
		}
		Console.WriteLine($"level {Application.loadedLevel}, {Time.time:F2} s");
		foreach (var g in GameObject.FindObjectsOfType<GameObject>())
			Console.WriteLine($"{g.name} {g.transform.position} {g.GetComponent<Animation>()?.playing ?? g.GetComponent<GUIText>()?.text ?? g.GetComponent<Renderer>()?.material.color.ToString()}");
	}

	static void Build(int level) {
		if (level == 0) {
			new GameObject("mainMenu").AddComponent<mainMenu>();
			var button = new GameObject("Continue");
			button.AddComponent<Renderer>();
			button.AddComponent<ContinueButton>();
		}
		if (level == 1) {
			var player = new GameObject("Player");
			player.AddComponent<Animation>();
			var stats = player.AddComponent<playerStats>();
			stats.HPText = new GameObject("HPText").AddComponent<GUIText>();
			stats.killsText = new GameObject("killsText").AddComponent<GUIText>();
			player.AddComponent<melee>().player = player.transform;
			var enemy = new GameObject("Enemy");
			enemy.transform.position = new Vector3(0, 0, 20);
			enemy.AddComponent<Animation>();
			var ai = enemy.AddComponent<enemyAI>();
			(ai.target, ai.enemy, ai.controller) = (player.transform, enemy.transform, enemy.AddComponent<CharacterController>());
			var spawner = new GameObject("EnemySpawn");
			spawner.transform.position = new Vector3(0, 0, 10);
			// Instantiate points the copies' enemy and controller fields at each copy's own
			// transform and controller, while their target stays the player.
			var spawn = spawner.AddComponent<EnemySpawn>();
			(spawn.Enemy, spawn.Player) = (enemy, player);
		}
		if (level == 2) new GameObject("GameOver").AddComponent<PressAnyKey>();
	}
}
