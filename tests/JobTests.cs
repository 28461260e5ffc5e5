/*
 * Checks each job end to end through the Game helper: Load starts a level fresh, Do feeds learner
 * input lines, and Play drops cards on tiles, presses start and lets playback run. Assertions then
 * read scene objects by name, or the static GameState that a level switch leaves behind. Because
 * that state and the loaded level are shared statics, Game.cs turns off test parallelization for
 * the whole assembly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job, through the levels that example/ builds.</summary>
public class JobTests
{
	[Fact]
	public void CardsSnapToTilesAndOneLiftedBackLeavesItsTileEmpty()
	{
		Game.Load("prueba");
		Game.Do("hacer-incision OnDragDropRelease TaskTile0\ndisecar-pinza OnDragDropRelease TaskTile1");
		var tile0 = Game.Get<SnapSurface>("TaskTile0");
		// Each tile is sized 80 by 100.
		Assert.Equal((80, 100), (tile0.GetComponent<UISprite>().width, tile0.GetComponent<UISprite>().height));
		Transform card = GameObject.Find("hacer-incision").transform;
		Assert.Equal("hacer-incision", tile0.TaskItem.taskId);
		Assert.Equal(tile0.transform.position, card.position);
		Assert.Equal("TaskLine", card.parent.name);

		// Pressing the card and releasing it over no target sends it back to "Cards" and clears
		// tile0. Tile1 keeps its own card.
		Game.Do("hacer-incision OnPress true\nhacer-incision OnDragDropRelease");
		Assert.Null(tile0.TaskItem);
		Assert.Equal("Cards", card.parent.name);
		Assert.Equal("disecar-pinza", Game.Get<SnapSurface>("TaskTile1").TaskItem.taskId);
	}

	[Fact]
	public void CardFlipsOpenAndClosed()
	{
		Game.Load("prueba");
		TaskDragDropItem item = Game.Get<TaskDragDropItem>("hacer-incision");
		// The 0.8 s wait lets the flip finish. An open card spans the full screen width and its
		// content is opaque.
		Game.Do("hacer-incision OnClick\nwait 0.8");
		Assert.True(item.card.gameObject.activeSelf);
		Assert.Equal(Screen.width, item.card.width);
		Assert.Equal(1f, item.content.alpha);

		Game.Do("hacer-incision OnClick\nwait 0.8");
		Assert.False(item.card.gameObject.activeSelf);
		Assert.Equal(0f, item.content.alpha);
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndItsEndCarriesTheTileOrderToPlayback()
	{
		Game.Load("preeliminar");
		// TaskTile1 stays empty, which later shows up as the null in the middle of orderedTasks.
		Game.Do("pausa-seguridad OnDragDropRelease TaskTile0\narmar-jeringa OnDragDropRelease TaskTile2\nwait 30");
		Assert.Equal("00:30", Game.Get<UILabel>("RemainingTime").text);
		// After 30 of 60 seconds the slider stands at 30/60 = 0.5, checked to 2 decimals.
		Assert.Equal(0.5f, Game.Get<UISlider>("RemainingTime").value, 2);
		Game.Do("wait 29.5");
		// With 0.5 s left the label reads 00:01, not 00:00, and the level has not switched yet.
		Assert.Equal("00:01", Game.Get<UILabel>("RemainingTime").text);
		Assert.Equal("preeliminar", Application.loadedLevelName);

		Game.Do("wait 0.5");
		Assert.Equal("TaskPlayback", Application.loadedLevelName);
		Assert.Equal("preeliminar", GameState.levelId);
		// Three entries, one per tile of this level, in tile order.
		Assert.Equal(new[] { "pausa-seguridad", null, "armar-jeringa" }, GameState.orderedTasks);
	}

	[Fact]
	public void StartButtonCarriesTheTileOrderToPlayback()
	{
		Game.Load("prueba");
		Game.Do("meter-tubo OnDragDropRelease TaskTile1\nStartButton OnPress true\nwait 0.1");
		Assert.Equal("TaskPlayback", Application.loadedLevelName);
		Assert.Equal("prueba", GameState.levelId);
		// This level has six tiles; only index 1 was filled.
		Assert.Equal(new[] { null, "meter-tubo", null, null, null, null }, GameState.orderedTasks);
	}

	[Theory]
	[InlineData("prueba", "hacer-incision", "disecar-pinza", "disecar-dedo")]
	[InlineData("prueba", "alistar-tubo", "hacer-incision", "disecar-pinza", "disecar-dedo")]
	[InlineData("preeliminar", "armar-jeringa", "pausa-seguridad", "infiltrar-zona")]
	public void PlaybackScoresEachStepAndHandsTheLearnerTheFirstHandsOnStep(string level, params string[] order)
	{
		Game.Play(level, order);
		Game.Do("wait 1");
		// Empty tiles still count, since the icon list is compared against every entry of
		// orderedTasks.
		IEnumerable<string> icons = GameObject.Find("Grid").transform.GetComponentsInChildren<UISprite>().Select(s => s.spriteName);
		// The grid lists one icon per ordered entry, last entry first.
		Assert.Equal(GameState.orderedTasks.Reverse(), icons);
		Assert.Equal(5f, Game.Score);
		Assert.Equal("5", Game.Get<UILabel>("LabelScore").text);
		Assert.Equal("cara5", Game.Get<UISprite>("Cara").spriteName);
		// Only the green channel is compared.
		Assert.Equal(Color.green.g, Game.Get<UISprite>("FeedbackScore").color.g);
		Assert.Null(Game.Advice);
		Assert.Null(GameObject.Find("Perdiste"));
		Assert.NotNull(GameObject.Find("LabelTareaInteractiva"));
		Assert.NotNull(GameObject.Find("Partes"));
	}

	[Fact]
	public void AnaesthesiaWithTheSmallSyringeOnTheWheelThenTheLargeThroughItScoresOne()
	{
		Game.Play("preeliminar", "infiltrar-zona", "armar-jeringa", "pausa-seguridad");
		// The moves run with FinishTask stripped out, so the step's state can be checked before it
		// is scored.
		Game.Do(Game.Infiltrar.Replace("Infiltrar FinishTask", ""));
		var controller = Game.Get<ControllerInfiltrarZona>("Infiltrar");
		Assert.False(controller.jeringaPequena.gameObject.activeSelf);
		Assert.True(controller.jeringaGrande.gameObject.activeSelf);
		Assert.True(controller.botonPequena.isEnabled);
		Assert.False(controller.botonGrande.isEnabled);
		// Every tagged zone must be opaque, reached with the small syringe and reached through the
		// wheel.
		foreach (GameObject zone in GameObject.FindGameObjectsWithTag("ZonaInfiltrar"))
		{
			Assert.Equal(1f, zone.GetComponent<SpriteRenderer>().color.a);
			Assert.True(zone.GetComponent<AnesthetizedZone>().zonaConPequena);
			Assert.True(zone.GetComponent<AnesthetizedZone>().llegoConRueda);
		}

		Game.Do("Infiltrar FinishTask");
		// Even with the moves done in full, this card order ends at 4, not the 5 reached in the
		// playback theory.
		Assert.Equal(4f, Game.Score);
		Assert.Null(Game.Advice);
		Assert.Null(GameObject.Find("JeringaGrande"));
	}

	[Fact]
	public void FingerInAllTheWayAndTurnedBothWaysLosesNothing()
	{
		Game.Play("prueba", "hacer-incision", "disecar-pinza", "disecar-dedo", "alistar-tubo");
		// FinishTask is held back so the hand's flags can be read first.
		Game.Do(Game.Dedo.Replace("DisecarDedo-TI FinishTask", ""));
		ManoDisecar mano = Game.Get<ManoDisecar>("Mano");
		Assert.True(mano.AvanzoDedo);
		Assert.True(mano.GiroDer);
		Assert.True(mano.GiroIzq);

		Game.Do("DisecarDedo-TI FinishTask");
		Assert.Equal(5f, Game.Score);
		Assert.Null(Game.Advice);
		// After the step ends, the next part's object appears and the score stays at 5.
		Game.Do("wait 1");
		Assert.NotNull(GameObject.Find("PinzasTuboMedio"));
		Assert.Equal(5f, Game.Score);
	}

	[Fact]
	public void TubeInFarEnoughScoresAHalf()
	{
		Game.Play("prueba", "alistar-tubo", "meter-tubo", "sistema-drenado");
		Game.Do(Game.Tubo);
		Assert.Equal(4.5f, Game.Score);
		Assert.Null(Game.Advice);
		Assert.NotNull(GameObject.Find("Sostenedor"));
	}

	[Fact]
	public void DrainageSetUpInFullLosesNothing()
	{
		Game.Play("prueba", "alistar-tubo", "meter-tubo", "sistema-drenado");
		Game.Do(Game.Tubo);
		Game.Do(Game.Drenado.Replace("SistemaDrenado-TI FinishTask", ""));
		var port = Game.Get<TuboPleurevacSuccion>("TuboPleurevacSuccion");
		Assert.True(port.Lleno);
		Assert.True(port.DobladoCuandoLleno);
		Assert.True(Game.Get<TapaControlSuccion>("TapaControlSuccion").Lleno);
		Transform beaker = GameObject.Find("Beaker2").transform;
		// Beaker2, dropped near screen point (406, 38), ends at world point (4, 1, 0).
		Assert.Equal(new Vector3(4f, 1f, 0f), beaker.position);
		Assert.Equal(0f, beaker.Find("Agua").localScale.y);

		Game.Do("SistemaDrenado-TI FinishTask");
		Assert.Equal(4.5f, Game.Score);
		Assert.Null(Game.Advice);
	}

	[Fact]
	public void RestartGoesToLevelSelectAndTheInteractiveLabelCanBeDismissed()
	{
		Game.Play("preeliminar", "armar-jeringa", "pausa-seguridad", "infiltrar-zona");
		// DestroyObject on the label removes it within the 0.1 s wait.
		Game.Do("LabelTareaInteractiva DestroyObject\nwait 0.1");
		Assert.Null(GameObject.Find("LabelTareaInteractiva"));
		// Ending the step, hiding the advice and moving on brings up the restart button.
		Game.Do("Infiltrar FinishTask\nAdvisor HideText\nNivel PlayNextTask\nwait 1");
		Assert.NotNull(GameObject.Find("BotonReiniciar"));

		Game.Do("BotonReiniciar LoadLevelSelect\nwait 0.1");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void PlaybackLogPlaysItsTasksInOrderAndScrollsAStepForEachClip()
	{
		Game.Play("prueba");
		// Layer 0 is Unity's Default layer. A clip counts as shown while it is on layer 0 and as
		// done once it moves to Hidden.
		int hidden = LayerMask.NameToLayer("Hidden");
		Game.Do("PlaybackManager PlayNextTask\nwait 0.5");
		Assert.Equal(0, GameObject.Find("PlaybackTask0").layer);
		// Timeline: at 0.5 s the first clip shows; by 1.5 s it is hidden and the second shows; by
		// 3.5 s the second is hidden, its animation index has reached 1, and the list's scroll
		// target is y = 330.
		Game.Do("wait 1");
		Assert.Equal(hidden, GameObject.Find("PlaybackTask0").layer);
		Assert.Equal(0, GameObject.Find("PlaybackTask1").layer);
		Game.Do("wait 2");
		Assert.Equal(hidden, GameObject.Find("PlaybackTask1").layer);
		Assert.Equal(1, Game.Get<PlaybackTask>("PlaybackTask1").currentAnim);
		Assert.Equal(330f, Game.Get<TweenPosition>("Grid - Tasks").to.y);
	}

	[Fact]
	public void DragListItemLeavesACopyOnAFreeSlotAndComesBackToTheList()
	{
		Game.Load("prueba");
		GameObject item = GameObject.Find("Item-hacer-incision");
		// Hovering Slot0 first makes the press-and-release land there.
		Game.Do("hover Slot0\nItem-hacer-incision OnPress true\nItem-hacer-incision OnPress false");
		Transform copy = GameObject.Find("Slot0").transform.Find("DroppedItem(Clone)");
		Assert.Equal("hacer-incision", copy.Find("Sprite(Clone)").GetComponent<UISprite>().spriteName);
		Assert.False(item.activeSelf);

		// A second item dropped on the filled slot leaves it at one child, and that item loses its
		// DragDropItemCustom component.
		Game.Do("Item-disecar-pinza OnPress true\nItem-disecar-pinza OnPress false\nwait 0.1");
		Assert.Equal(1, GameObject.Find("Slot0").transform.childCount);
		Assert.Null(GameObject.Find("Item-disecar-pinza").GetComponent<DragDropItemCustom>());

		// Pressing the slot empties it, reactivates the first item under the list grid and clears
		// taskPlaced.
		Game.Do("Slot0 OnPress true\nwait 0.1");
		Assert.Equal(0, GameObject.Find("Slot0").transform.childCount);
		Assert.True(item.activeSelf);
		Assert.Equal("UIGrid (DragView)", item.transform.parent.name);
		Assert.False(Game.Get<DragDropSurfaceCustom>("Slot0").taskPlaced);
	}

	[Fact]
	public void TaskLogicFindsTheOutcomeOfAnOrder()
	{
		// The database must be loaded before any outcome lookup.
		TaskLogic.LoadGameDatabase();
		var perfect = new List<string> { "task-incision", "task-disecar-pinza", "task-disecar-dedo", "task-alistar-tubo", "task-meter-tubo" };
		Assert.Equal("outcome-perfect-order", TaskLogic.LoadOutcomeId(perfect));
		// A trailing extra task still matches, but the first four alone and a single task give
		// null.
		Assert.Equal("outcome-perfect-order", TaskLogic.LoadOutcomeId(perfect.Concat(new[] { "task-other" }).ToList()));
		Assert.Null(TaskLogic.LoadOutcomeId(perfect.Take(4).ToList()));
		Assert.Null(TaskLogic.LoadOutcomeId(new List<string> { "task-disecar-pinza" }));
	}

	[Fact]
	public void MecanimEventSetupHelperHandsItsDataSourceToTheManager()
	{
		Game.Play("prueba");
		// Only the helper's own data source is registered with the manager.
		Assert.Equal(new[] { Game.Get<MecanimEventData>("MecanimEventSetupHelper") }, MecanimEventManager.EventDataSources);
	}
}
