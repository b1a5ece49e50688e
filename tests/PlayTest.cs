using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through play/ as a player does.</summary>
public abstract class PlayTest {
	protected static GameManager gm { get { return MyApplication.instance.gameManager; } }
	protected static Controls controls { get { return GameObject.Find("Controls").GetComponent<Controls>(); } }
	protected static EnemyCarController traffic { get { return GameObject.Find("Traffic").GetComponent<EnemyCarController>(); } }
	protected static CarController car { get { return GameObject.Find("Camera").GetComponent<Joystick>().Car; } }

	/// <summary>Runs the commands and gives what they printed.</summary>
	protected static string Run(params string[] commands) {
		return Printed(() => { foreach (string command in commands) { Play.Do(command); } });
	}
	protected static string Start(bool mobile = false) {
		return Printed(() => Play.Start(mobile));
	}
	static string Printed(Action play) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		play();
		return output.ToString();
	}
	/// <summary>From Menu through Garage and the mode select to the race, after the countdown.</summary>
	protected static void Race(int mode, bool mobile = false) {
		Start(mobile);
		Run("click Play", "click Play", "click Mode " + mode, "wait 3.1");
	}
	/// <summary>Puts a traffic car in a lane, ahead of the player by dz, oncoming when rev.</summary>
	protected static AiCarController Traffic(int line, float dz, bool rev = false) {
		float[] lanes = { -7, -2.35f, 2.35f, 7.1f };
		AiCarController ai = traffic.GetCar();
		traffic.SetCar(line, new Vector3(lanes[line], 0, car.transform.position.z + dz), rev);
		return ai;
	}
}
