using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the levels that example/ builds, with the lines a learner gives.</summary>
static class Game
{
	/// <summary>Loads a level as a fresh start of the game and runs its first frames.</summary>
	public static void Load(string level)
	{
		Levels.Register();
		typeof(AnesthetizedZone).GetField("entroARueda", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Host.LoadLevel(level);
		Do("wait 0.1");
	}

	/// <summary>Input lines, one a line.</summary>
	public static void Do(string lines)
	{
		foreach (string line in lines.Split('\n')) Learner.Do(line);
	}

	/// <summary>Drops the cards onto the tiles in that order (null leaves a tile empty), starts and plays on.</summary>
	public static void Play(string level, params string[] order)
	{
		Load(level);
		for (int i = 0; i < order.Length; i++)
		{
			if (order[i] != null) Do(order[i] + " OnDragDropRelease TaskTile" + i);
		}
		Do("StartButton OnPress true\nwait 0.1\nNivel PlayNextTask\nwait 5");
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static float Score { get { return Get<Score>("Score").score; } }

	/// <summary>The advisor's text, or null while it is hidden.</summary>
	public static string Advice
	{
		get
		{
			UILabel label = Get<UILabel>("AdvisorLabel");
			return label.alpha > 0f ? label.text : null;
		}
	}

	/// <summary>The moves that do each hands-on step well.</summary>
	public const string Infiltrar = @"mouse 300 300
press JeringaPequena
mouse 342 258 0.5
release
press embolo
mouse 349 258 0.2
release
Infiltrar CambiarJeringa
mouse 300 300
press JeringaGrande
mouse 393 207 1
release
press embolo
mouse 400 207 0.2
release
press JeringaGrande
mouse 434 173 0.5
release
press embolo
mouse 441 173 0.2
release
press JeringaGrande
mouse 475 139 0.5
release
press embolo
mouse 482 139 0.2
release
Infiltrar FinishTask";

	public const string Dedo = @"press Mano
release
mouse 400 100
press Mano
mouse 400 250 0.5
release
press Mano
mouse 500 400
mouse 300 400 2
mouse 500 400 2
release
DisecarDedo-TI FinishTask";

	public const string Tubo = @"mouse 400 100
press TuboTorax
mouse 400 250 1.5
release
MeterTubo-TI FinishTask
wait 1";

	public const string Drenado = @"press Sostenedor
release
press TuboPleurevacSuccion
release
mouse 100 500
press Embudo
mouse 304 230 1
release
wait 1
press Beaker1
mouse 454 182 1
release
wait 3
press TapaControlSuccion
release
press Beaker2
mouse 406 38 1
release
wait 3
press TapaControlSuccion
release
mouse 580 540
press TuboSuccion
mouse 400 150 1
release
mouse 100 480
press TuboPaciente
mouse 220 120 1
release
wait 1
SistemaDrenado-TI FinishTask";
}
