/*
 * Checks the scoring rules: card orders that stop playback, point losses for each hands-on step
 * with their advice text, and how sequences compare. Each theory case loads a level with a chosen
 * order through Game, runs input lines, then reads the score, face and advisor text.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// The advice joins these texts in a fixed order. Rueda starts with a lowercase "o", so a case
	/// prefixes it with "N" when it comes first, or with " Ademas n" after Pequena; Incompleta
	/// starts with its own space.
	/// </summary>
	const string Pequena = "No usaste una jeringa pequeña para crear una rueda de anestesia en la piel.";
	const string Rueda = "o usaste la rueda de anestesia para anestesiar las otras zonas del paciente.";
	const string Incompleta = " No anestesiaste completamente las zonas requeridas.";
	const string Explorar = "No exploraste con el dedo lo suficiente para estar seguros de que no hay obstrucciones.";
	/// <summary>
	/// The drainage texts each end with a space, so concatenating them yields the advice exactly.
	/// </summary>
	const string Stand = "No pusiste el stand que previene que el sistema de drenado se caiga. ";
	const string Doblado = "No pusiste el agua en el embudo con el tubo doblado (esto se hace para medir la cantidad de agua en el embudo). ";
	const string Camara = "No llenaste la camara de control de succion. ";
	const string Tubos = "No conectaste el tubo de succion de la pared. No conectaste el tubo de torax al sistema de drenado. ";

	[Theory]
	[InlineData(new[] { "hacer-incision", "disecar-dedo" }, 0f, "cara1", "Luego de disecar con un instrumento curvo, debes disecar con el dedo para asegurar un camino sin obstrucciones.")]
	[InlineData(new[] { "meter-tubo", "sistema-drenado", "alistar-tubo", "hacer-incision" }, 0f, "cara1", "Para meter el tubo y conectarlo al sistema de drenado, debes haber preparado el tubo y haber hecho una incision correcta en donde pueda pasar el tubo sin problema")]
	[InlineData(new[] { null, "hacer-incision" }, 2f, "cara2", "No pusiste ninguna tarea.")]
	public void ScoreStopsPlaybackOnABrokenSequenceAFixedSlotOrAnEmptyStep(string[] order, float score, string face, string reason)
	{
		Game.Play("prueba", order);
		// This order reaches the tube and drainage steps, which need their moves played before the
		// final wait.
		if (order[0] == "meter-tubo") Game.Do(Game.Tubo + "\n" + Game.Drenado);
		Game.Do("wait 3");
		Assert.Equal(score, Game.Score);
		Assert.Equal(face, Game.Get<UISprite>("Cara").spriteName);
		Assert.Equal(reason, Game.Advice);
		// Perdiste appears only on a score of 0. The empty-first-tile case scores 2 with cara2 and
		// shows none.
		Assert.Equal(score == 0f, GameObject.Find("Perdiste") != null);
		Assert.Null(GameObject.Find("Partes"));
	}

	[Theory]
	[InlineData("infiltrar", "Infiltrar FinishTask", 1.3f, Pequena + " Ademas n" + Rueda + Incompleta)]
	[InlineData("infiltrar", "mouse 300 300\npress JeringaPequena\nmouse 342 258 0.5\nrelease\npress embolo\nmouse 349 258 0.2\nrelease\nInfiltrar FinishTask", 2.05f, "N" + Rueda + Incompleta)]
	[InlineData("infiltrar", "grande en la rueda", 3.5f, Pequena)]
	[InlineData("infiltrar", "mouse 300 300\npress JeringaPequena\nmouse 342 258 0.5\nrelease\npress embolo\nmouse 390 258 0.5\nrelease\nInfiltrar CambiarJeringa\nmouse 300 300\npress JeringaGrande\nmouse 393 207 1\nrelease\npress embolo\nmouse 440 207 0.5\nrelease", 2.7f, "N" + Rueda + Incompleta)]
	[InlineData("dedo", "DisecarDedo-TI FinishTask", 4.6f, "No metiste el dedo lo suficiente." + Explorar)]
	[InlineData("dedo", "press Mano\nrelease\nmouse 400 100\npress Mano\nmouse 400 250 0.5\nrelease\nDisecarDedo-TI FinishTask", 4.6f, Explorar)]
	[InlineData("tubo", "mouse 400 100\npress TuboTorax\nmouse 400 250 0.5\nrelease\nMeterTubo-TI FinishTask", 3.5f, "No metiste el tubo lo suficiente.")]
	[InlineData("tubo", "wait 60", 3.5f, "No metiste el tubo lo suficiente.")]
	[InlineData("drenado", "press TapaControlSuccion\nrelease\nSistemaDrenado-TI FinishTask", 2.4f, Stand + Doblado + "No llenaste la trampa de agua. " + Camara + "No tapaste la camara de control de succion. " + Tubos)]
	[InlineData("drenado", "mouse 100 500\npress Embudo\nmouse 328 290 1\nrelease\nwait 1\npress Beaker1\nmouse 538 314 1\nrelease\nSistemaDrenado-TI FinishTask", 3f, Stand + Doblado + Camara + Tubos)]
	public void EachHandsOnStepLosesPointsWithItsReasonForWhatWasLeftUndone(string step, string moves, float score, string reason)
	{
		// Each step gets a level and card order whose playback reaches that hands-on step.
		if (step == "infiltrar") Game.Play("preeliminar", "infiltrar-zona", "armar-jeringa", "pausa-seguridad");
		else if (step == "dedo") Game.Play("prueba", "hacer-incision", "disecar-pinza", "disecar-dedo", "alistar-tubo");
		else Game.Play("prueba", "alistar-tubo", "meter-tubo", "sistema-drenado");
		if (step == "drenado") Game.Do(Game.Tubo);
		// This case rewrites the full run: the large syringe first goes to the wheel spot (342,
		// 258) and injects there, then moves on to (393, 207). Only the Pequena reason is left, at
		// 3.5.
		if (moves == "grande en la rueda")
		{
			moves = Game.Infiltrar.Replace("mouse 393 207 1", "mouse 342 258 0.5\nrelease\npress embolo\nmouse 349 258 0.2\nrelease\nmouse 342 258\npress JeringaGrande\nmouse 393 207 0.5");
		}
		Game.Do(moves);
		// Fractional scores such as 1.3 and 2.05 are compared to 3 decimals.
		Assert.Equal(score, Game.Score, 3);
		// The advice is read only after a 1 s wait.
		Game.Do("wait 1");
		Assert.Equal(reason, Game.Advice);
	}

	[Fact]
	public void SequencesAreEqualByTheirTaskIdsAlone()
	{
		// Sequence index 1 of "prueba" matches a freshly fetched copy, the fixed sequence at index
		// 2 matches the obligatory one at index 2, and null never matches.
		SecuenciaObligada incision = LevelDatabase.SecuenciasObligadas("prueba")[1];
		Assert.True(incision.Equals(LevelDatabase.SecuenciasObligadas("prueba")[1]));
		Assert.True(LevelDatabase.SecuenciasFijas("prueba").Secuencias[2].Equals(LevelDatabase.SecuenciasObligadas("prueba")[2]));
		Assert.False(incision.Equals(LevelDatabase.SecuenciasObligadas("prueba")[2]));
		Assert.False(incision.Equals(null));
	}
}
