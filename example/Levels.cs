using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds in code the objects that each level (scene) of the game holds, wires
/// their fields as the scenes would and registers the builders for Application.LoadLevel.
/// Positions are in world units; the camera shows 60 pixels a unit, centred on screen (400, 300).
/// </summary>
public static class Levels
{
	public static void Register()
	{
		foreach (string level in new[] { "prueba", "preeliminar" })
			Add(level, () => Ordering(level));
		Add("TaskPlayback", TaskPlayback);
		// Its scripts are not part of this project.
		Add("LevelSelect", () => { });
	}

	static void Add(string name, Action build)
	{
		Host.levels[name] = () =>
		{
			Console.WriteLine("level " + name);
			build();
		};
	}

	/// <summary>The ordering scene: cards to drop onto a line of tiles before the countdown ends.</summary>
	static void Ordering(string level)
	{
		string[] ids = LevelDatabase.Tareas(level).Keys.ToArray();
		Transform prefabs = Make("Prefabs").transform;
		prefabs.gameObject.SetActive(false);

		var state = Make("GameState").AddComponent<GameState>();
		GameObject timer = Make("RemainingTime");
		var remaining = timer.AddComponent<RemainingTime>();
		remaining.timeLabel = timer.AddComponent<UILabel>();
		timer.AddComponent<UISlider>();
		remaining.countDownSeconds = 60;
		remaining.gameState = state;
		remaining.levelId = level;

		GameObject tile = Make("Tile", prefabs);
		var tiles = Make("TileGrid").AddComponent<TileGrid>();
		tiles.gameObject.AddComponent<UIGrid>().vertical = false;
		tiles.prefab = tile.AddComponent<UISprite>();
		tile.AddComponent<UIDragDropContainer>();
		tile.AddComponent<SnapSurface>();
		tile.AddComponent<BoxCollider>();
		tiles.tileNumber = ids.Length;
		tiles.tileHeigth = 100;
		tiles.tileWidth = 80;
		tiles.reparentTarget = Make("TaskLine").transform;
		tiles.returnTarget = Make("Cards").transform;

		foreach (string id in ids)
		{
			GameObject item = Make(id, tiles.returnTarget);
			item.AddComponent<UISprite>().spriteName = id;
			item.AddComponent<BoxCollider>();
			var drag = item.AddComponent<TaskDragDropItem>();
			drag.taskId = id;
			GameObject card = Make("Card", item.transform);
			drag.card = card.AddComponent<UISprite>();
			drag.content = Label("Content", card.transform, id);
		}

		GameObject start = Make("StartButton");
		start.AddComponent<UIButton>();
		start.AddComponent<BoxCollider>();
		var begin = start.AddComponent<StartTaskPlayback>();
		begin.gameState = state;
		begin.levelId = level;
		GameObject camera = Make("UICamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();

		// The older drag list: items dropped onto slots leave a copy there.
		GameObject dropped = Make("DroppedItem", prefabs);
		dropped.AddComponent<UISprite>();
		GameObject list = Make("UIGrid (DragView)");
		list.AddComponent<UIGrid>();
		for (int i = 0; i < ids.Length; i++)
		{
			GameObject item = Make("Item-" + ids[i], list.transform);
			item.AddComponent<BoxCollider>();
			item.AddComponent<DragDropItemCustom>().prefab = dropped;
			item.AddComponent<CreateDragAndDrop>();
			Make("Sprite", item.transform).AddComponent<UISprite>().spriteName = ids[i];
			Make("UISlicedSpriteDragDrop", item.transform).AddComponent<UISprite>();
			Make("UISlicedSprite", item.transform).AddComponent<UISprite>();
			GameObject slot = Make("Slot" + i);
			slot.AddComponent<BoxCollider>();
			slot.AddComponent<DragDropSurfaceCustom>();
		}
	}

	/// <summary>The playback scene of the level in GameState, with its four hands-on steps.</summary>
	static void TaskPlayback()
	{
		Transform prefabs = Make("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		var cam = Make("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0f, 0f, -10f);

		GameObject nivel = Make("Nivel");
		var manager = nivel.AddComponent<PlayBackManager>();
		manager.levelAnimator = nivel.AddComponent<Animator>();
		var clips = nivel.AddComponent<TaskClips>();
		Dictionary<string, Tarea> tareas = LevelDatabase.Tareas(GameState.levelId);
		clips.triggers = tareas.Keys.ToArray();
		foreach (Tarea tarea in tareas.Values)
			foreach (string objeto in tarea.Objetos) Make(objeto, nivel.transform);

		GameObject scoreObject = Make("Score");
		var score = manager.score = scoreObject.AddComponent<Score>();
		score.face = Make("Cara", scoreObject.transform).AddComponent<UISprite>();
		score.labelScore = Label("LabelScore", scoreObject.transform, "");
		score.perdiste = Label("Perdiste", null, "Perdiste");
		score.perdiste.gameObject.SetActive(false);

		GameObject advisorObject = Make("Advisor");
		advisorObject.AddComponent<UISprite>();
		var advisor = manager.advisor = score.advisor = advisorObject.AddComponent<Advisor>();
		advisor.labelText = Label("AdvisorLabel", advisorObject.transform, "");

		GameObject feedbackObject = Make("FeedbackScore");
		feedbackObject.AddComponent<UISprite>().alpha = 0f;
		var flash = feedbackObject.AddComponent<TweenAlpha>();
		flash.duration = 0.3f;
		flash.enabled = false;
		var feedback = score.feedbackScore = feedbackObject.AddComponent<FeedbackScore>();
		feedback.colorBien = Color.green;
		feedback.colorMal = Color.red;

		GameObject taskPrefab = Make("Task", prefabs);
		Make("Icon", taskPrefab.transform).AddComponent<UISprite>();
		GameObject gridObject = Make("Grid", null, 0f, -121f);
		var grid = manager.taskGrid = gridObject.AddComponent<UIGrid>();
		grid.cellHeight = 118f;
		var loader = Make("TaskLoader").AddComponent<TaskLoader>();
		loader.taskGrid = grid;
		loader.prefabTask = taskPrefab;

		UILabel interactiva = Label("LabelTareaInteractiva", null, "Tarea interactiva: hazla tu mismo");
		interactiva.gameObject.AddComponent<Destroy>();
		interactiva.gameObject.SetActive(false);
		manager.labelTareaInteractiva = interactiva.transform;
		GameObject reiniciar = Make("BotonReiniciar");
		reiniciar.AddComponent<Reload>();
		manager.botonReiniciar = reiniciar.AddComponent<UIButton>();
		Label("Reiniciar", reiniciar.transform, "Reiniciar");
		reiniciar.SetActive(false);

		Infiltrar(manager, cam);
		DisecarDedo(manager, cam);
		MeterTubo(manager);
		SistemaDrenado(manager, cam);
		PlaybackLog();

		GameObject events = Make("MecanimEventSetupHelper");
		events.AddComponent<MecanimEventSetupHelper>().dataSource = events.AddComponent<MecanimEventData>();
	}

	/// <summary>
	/// Local anaesthesia. Both syringes start at (-2.47, 2.47), tilted 45 degrees down to the right,
	/// with the needle tip one unit short of the wheel zone at (0, 0) along that line; the other
	/// zones lie on the line beyond it, 1.2, 2 and 2.8 units from the wheel's centre, where the
	/// barrel still lies over the wheel.
	/// </summary>
	static void Infiltrar(PlayBackManager manager, Camera cam)
	{
		Transform parts = Interactive("Infiltrar", out GameObject ti, out TaskRemainingTime remTime);
		var controller = ti.AddComponent<ControllerInfiltrarZona>();
		controller.manager = manager;
		controller.remTime = remTime;
		controller.botonPequena = Button("BotonPequena", ti);
		controller.botonGrande = Button("BotonGrande", ti);
		controller.botonFinish = Button("BotonFinish", ti);
		controller.jeringaPequena = Jeringa("JeringaPequena", parts, "pequena", cam, controller);
		controller.jeringaGrande = Jeringa("JeringaGrande", parts, "grande", cam, controller);

		float[] depths = { 0f, 1.2f, 2f, 2.8f };
		for (int i = 0; i < depths.Length; i++)
		{
			float u = depths[i] * 0.7071f;
			GameObject zone = Make(i == 0 ? "Rueda" : "Zona" + i, parts, u, -u);
			zone.tag = "ZonaInfiltrar";
			zone.AddComponent<AnesthetizedZone>().esLaRueda = i == 0;
			zone.AddComponent<SpriteRenderer>().sprite = new Sprite("zona", new Vector2(0.4f, 0.4f));
			Box(zone, i == 0 ? 1f : 0.4f, 0.4f);
		}
	}

	/// <summary>A syringe whose local +x points to the needle; the plunger goes in from -2.5 to -1.32.</summary>
	static Syringe Jeringa(string name, Transform parts, string tipo, Camera cam, ControllerInfiltrarZona controller)
	{
		GameObject root = Make(name, parts, -2.475f, 2.475f);
		root.transform.localRotation = Quaternion.Euler(0f, 0f, -45f);
		var syringe = root.AddComponent<Syringe>();
		var move = root.AddComponent<MoveSyringe>();
		move.aguja = root.AddComponent<Rigidbody2D>();
		move.cam = cam;
		move.syringe = syringe;

		GameObject punta = Make("punta", root.transform, 2.5f, 0f);
		Box(punta, 0.1f, 0.1f);
		punta.AddComponent<Aguja>().syringe = syringe;
		Box(Make("tubo-jeringa", root.transform), 3f, 0.6f);
		GameObject liquido = Make("anestesia", root.transform, -0.8f, 0f);
		var anestesia = liquido.AddComponent<SpriteRenderer>();
		anestesia.sprite = new Sprite("anestesia", new Vector2(1f, 0.5f));

		var embolo = Make("embolo", root.transform, -2.5f, 0f).AddComponent<RotateSyringe>();
		embolo.cam = cam;
		embolo.syringe = syringe;
		embolo.anestesia = anestesia;
		embolo.controller = controller;
		embolo.tipoJeringa = tipo;
		return syringe;
	}

	/// <summary>The hand starts at (0, -2) and goes in up to (0, 0), screen (400, 300).</summary>
	static void DisecarDedo(PlayBackManager manager, Camera cam)
	{
		Transform parts = Interactive("DisecarDedo-TI", out GameObject ti, out TaskRemainingTime remTime);
		var controller = ti.AddComponent<ControllerDisecarDedo>();
		controller.manager = manager;
		controller.remTime = remTime;
		controller.botonFinish = Button("BotonFinish", ti);
		GameObject hand = Make("Mano", parts, 0f, -2f);
		var mano = controller.mano = hand.AddComponent<ManoDisecar>();
		mano.manoAnimator = hand.AddComponent<Animator>();
		mano.cam = cam;
		mano.posicionManoMax = Make("PosicionManoMax", parts).transform;
	}

	/// <summary>The chest tube starts at (0, -3) and goes in up to (0, 0).</summary>
	static void MeterTubo(PlayBackManager manager)
	{
		Transform parts = Interactive("MeterTubo-TI", out GameObject ti, out TaskRemainingTime remTime);
		var controller = ti.AddComponent<ControllerMeterTubo>();
		controller.manager = manager;
		controller.remTime = remTime;
		controller.botonFinish = Button("BotonFinish", ti);
		controller.tubo = Make("TuboTorax", parts, 0f, -3f).AddComponent<TuboTorax>();
		controller.tubo.posicionTuboMax = Make("PosicionTuboMax", parts).transform;
	}

	/// <summary>
	/// The drainage unit: its suction port at (0, -3) at half scale (straight: up to y -1; folded:
	/// out to the left), the funnel at (-4, 2), the beakers at (-4, -1) and (4, 1), the cap at
	/// (3, -2), the stand at (5, -4), the patient port at (-3, -3), the wall suction tube from (3, 3)
	/// up to (3, 4) and the patient tube from (-5, 2) up to (-5, 3).
	/// </summary>
	static void SistemaDrenado(PlayBackManager manager, Camera cam)
	{
		Transform parts = Interactive("SistemaDrenado-TI", out GameObject ti, out TaskRemainingTime remTime);
		var controller = ti.AddComponent<ControllerSistemaDrenado>();
		controller.manager = manager;
		controller.remTime = remTime;
		controller.botonFinish = Button("BotonFinish", ti);
		controller.sostenedor = Make("Sostenedor", parts, 5f, -4f).AddComponent<Sostenedor>();

		GameObject port = Make("TuboPleurevacSuccion", parts, 0f, -3f);
		port.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		var succion = controller.tuboPleurevacSuccion = port.AddComponent<TuboPleurevacSuccion>();
		succion.spriteRecto = new Sprite("recto", new Vector2(1f, 4f));
		succion.spriteDoblado = new Sprite("doblado", new Vector2(2.8f, 3.5f));
		succion.spriteConectado = new Sprite("conectado", new Vector2(1f, 4f));
		port.AddComponent<SpriteRenderer>().sprite = succion.spriteRecto;
		Box(port, 1.05f, 4f, 0f, 1.957477f);
		succion.tuboPedazo = Make("TuboPedazo", port.transform).transform;
		succion.tuboPedazo.gameObject.SetActive(false);
		succion.posFinalEmbudo = Make("PosFinalEmbudo", port.transform, 0.02890468f, 4.93255f).transform;

		GameObject funnel = Make("Embudo", parts, -4f, 2f);
		var embudo = funnel.AddComponent<Embudo>();
		embudo.cam = cam;
		embudo.finalPos = succion.posFinalEmbudo;
		funnel.AddComponent<Rigidbody2D>();
		Box(funnel, 0.6f, 0.6f);

		GameObject cap = Make("TapaControlSuccion", parts, 3f, -2f);
		var tapa = controller.tapaControlSuccion = cap.AddComponent<TapaControlSuccion>();
		tapa.spriteTapa = Make("SpriteTapa", cap.transform).AddComponent<SpriteRenderer>();
		tapa.spriteTapa.transform.localScale = new Vector3(1f, 0.17f, 1f);
		Box(cap, 1f, 0.5f);

		Transform overFunnel = Make("PosBeakerEmbudo", parts, -1f, -1f).transform;
		Transform overCap = Make("PosBeakerTapa", parts, 3f, -1f).transform;
		for (int i = 0; i < 2; i++)
		{
			GameObject beaker = Make("Beaker" + (i + 1), parts, i == 0 ? -4f : 4f, i == 0 ? -1f : 1f);
			var agua = beaker.AddComponent<BeakerAgua>();
			agua.cam = cam;
			agua.finalPosEmbudo = overFunnel;
			agua.finalPosTapa = overCap;
			agua.agua = Make("Agua", beaker.transform).AddComponent<SpriteRenderer>();
			beaker.AddComponent<Rigidbody2D>();
			Box(beaker, 0.8f, 1f);
		}

		controller.tuboSuccion = Tube("TuboSuccion", parts, 3f, 3f, cam).AddComponent<TuboSuccion>();
		controller.tuboPaciente = Tube("TuboPaciente", parts, -5f, 2f, cam).AddComponent<TuboPaciente>();
		GameObject patientPort = Make("TuboPleurevacPaciente", parts, -3f, -3f);
		patientPort.AddComponent<TuboPleurevacPaciente>();
		Box(patientPort, 0.6f, 0.6f);
	}

	/// <summary>A tube one unit long from its pivot up; dragging its tip turns and stretches it.</summary>
	static GameObject Tube(string name, Transform parts, float x, float y, Camera cam)
	{
		GameObject tube = Make(name, parts, x, y);
		tube.AddComponent<TuboAlargable>().cam = cam;
		tube.AddComponent<Rigidbody2D>();
		Box(tube, 0.2f, 1f, 0f, 0.5f);
		return tube;
	}

	/// <summary>
	/// The older playback log: a task with an Animator, one with two Animation clips and one that
	/// is interactive, played in order, each step scrolling "Grid - Tasks".
	/// </summary>
	static void PlaybackLog()
	{
		GameObject tasks = Make("Tasks");
		for (int i = 0; i < 3; i++)
		{
			GameObject task = Make("PlaybackTask" + i, tasks.transform);
			task.layer = LayerMask.NameToLayer("Hidden");
			task.AddComponent<PlaybackTask>().order = i;
			if (i == 0)
			{
				task.AddComponent<Animator>();
				task.AddComponent<TaskRun>();
			}
			else if (i == 1)
			{
				var animation = task.AddComponent<Animation>();
				animation.AddClip(new AnimationClip { length = 1f }, "Clip0");
				animation.AddClip(new AnimationClip { length = 1f }, "Clip1");
			}
			else task.AddComponent<InteractiveTask>();
		}
		Make("PlaybackManager").AddComponent<TaskPlaybackManager>().tasksPrefab = tasks;
		Make("Grid - Tasks").AddComponent<TweenPosition>().enabled = false;
	}

	/// <summary>A hands-on step: its controller's object, a hidden child 0 for the parts and a hidden timer.</summary>
	static Transform Interactive(string name, out GameObject ti, out TaskRemainingTime remTime)
	{
		ti = Make(name);
		GameObject parts = Make("Partes", ti.transform);
		parts.SetActive(false);
		GameObject timer = Make("Tiempo", ti.transform);
		remTime = timer.AddComponent<TaskRemainingTime>();
		remTime.timeLabel = timer.AddComponent<UILabel>();
		timer.AddComponent<UISlider>();
		timer.SetActive(false);
		return parts.transform;
	}

	static UIButton Button(string name, GameObject parent)
	{
		return Make(name, parent.transform).AddComponent<UIButton>();
	}

	static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		var label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Box(GameObject go, float width, float height, float x = 0f, float y = 0f)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.center = new Vector2(x, y);
	}
}

/// <summary>
/// Stands in for the level's animation clips: a trigger set on the Animator plays for a second,
/// and the clip's end event sends TaskPlaybackEnd.
/// </summary>
public class TaskClips : MonoBehaviour
{
	public string[] triggers;
	float end = float.MaxValue;

	void Update()
	{
		Animator animator = GetComponent<Animator>();
		foreach (string trigger in triggers)
		{
			if (animator.GetBool(trigger))
			{
				animator.ResetTrigger(trigger);
				end = Time.time + 1f;
			}
		}
		if (Time.time >= end)
		{
			end = float.MaxValue;
			SendMessage("TaskPlaybackEnd");
		}
	}
}

/// <summary>
/// Stands in for a playback task's animator controller: once "Anim" is set, "Base Layer.Run"
/// plays for a second, then "Base Layer.Idle".
/// </summary>
public class TaskRun : MonoBehaviour
{
	float end = float.MaxValue;
	bool ran;

	void Update()
	{
		Animator animator = GetComponent<Animator>();
		if (!animator.GetBool("Anim"))
		{
			ran = false;
		}
		else if (!ran)
		{
			ran = true;
			animator.Play("Base Layer.Run");
			end = Time.time + 1f;
		}
		else if (Time.time >= end)
		{
			end = float.MaxValue;
			animator.Play("Base Layer.Idle");
		}
	}
}
