// Does Unity's part for the game: builds each scene's objects from code and wires the game's
// components as the scene would, runs the frames in Unity's order, and stands in for the physics
// with a plain rule of its own.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	// The build settings: 0 the menu, 1 to 30 the levels, then "AboutMe".
	static readonly string[] scenes = { "Menu", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15",
		"16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30", "AboutMe" };
	public const float FinishZ = 60, FinishLength = 60;
	// Drive and brake torque to speed gained or lost a second.
	const float TorqueToSpeed = 0.0025f;
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();
	static readonly HashSet<Pickup> aboard = new HashSet<Pickup>();

	public static T Find<T>() where T : Object
	{
		return Object.FindObjectsOfType<T>()[0];
	}

	public static void Start()
	{
		Application.isPlaying = true;
		Load(0);
	}

	// Destroys the old scene's objects and builds the scene of that index.
	public static void Load(int scene)
	{
		Application.scenes = scenes;
		Application.loadedLevel = scene;
		Application.isLoadingLevel = false;
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
			Object.Destroy(go);
		started.Clear();
		aboard.Clear();
		if (scene == 0)
			Menu();
		else if (Application.loadedLevelName == "AboutMe")
			Add<AboutMe>("AboutMe");
		else
			Level();
	}

	// One frame: Start for new objects, FixedUpdate, physics and triggers, Update; then a load
	// that the game asked for.
	public static void Frame()
	{
		GameObject[] objects = Object.FindObjectsOfType<GameObject>();
		foreach (GameObject go in objects)
			if (started.Add(go))
				go.SendMessage("Start");
		foreach (GameObject go in objects)
			go.SendMessage("FixedUpdate");
		NewCarEngine[] cars = Object.FindObjectsOfType<NewCarEngine>();
		if (cars.Length > 0)
			Physics(cars[0]);
		foreach (GameObject go in objects)
			go.SendMessage("Update");
		if (Application.isLoadingLevel)
			Load(Application.loadedLevel);
	}

	// An item falls off the car onto the road, out of the car's trigger.
	public static void FallOff(Pickup item)
	{
		item.transform.parent = null;
		Vector3 p = item.transform.position;
		item.transform.position = new Vector3(p.x, 0, p.z);
	}

	// Negative motor torque drives forward, brake torque slows toward a stop; the car moves
	// along its heading, the wheels turn with the speed on the ground at y 0.
	static void Physics(NewCarEngine engine)
	{
		Transform car = engine.transform;
		WheelCollider[] wheels = { engine.wheelColFL, engine.wheelColFR, engine.wheelColRL, engine.wheelColRR };
		Vector3 forward = car.rotation * Vector3.forward;
		float speed = Vector3.Dot(engine.rigidbody.velocity, forward);
		float brake = 0;
		foreach (WheelCollider w in wheels)
		{
			speed -= w.motorTorque * TorqueToSpeed * Time.deltaTime;
			brake += w.brakeTorque * TorqueToSpeed * Time.deltaTime;
		}
		speed = speed > 0 ? Math.Max(speed - brake, 0) : Math.Min(speed + brake, 0);
		engine.rigidbody.velocity = forward * speed;
		car.position += engine.rigidbody.velocity * Time.deltaTime;
		foreach (WheelCollider w in wheels)
		{
			w.rpm = -speed * 60 / (2 * MathF.PI * w.radius);
			w.groundHit = new WheelHit { point = new Vector3(w.transform.position.x, 0, w.transform.position.z) };
		}

		foreach (Pickup item in Object.FindObjectsOfType<Pickup>())
		{
			bool on = item.transform.parent == car;
			if (on ? aboard.Add(item) : aboard.Remove(item))
				car.gameObject.SendMessage(on ? "OnTriggerEnter" : "OnTriggerExit", item.collider);
		}
		Win finish = Find<Win>();
		float into = car.position.z - finish.transform.position.z;
		if (into >= 0 && into <= FinishLength)
			finish.gameObject.SendMessage("OnTriggerStay", engine.collider);
	}

	static T Add<T>(string name, Transform parent = null, Vector3 at = new Vector3()) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = at;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// A prefab is an asset, not a live object of the scene.
	static T Prefab<T>(T component) where T : Component
	{
		Object.Destroy(component.gameObject);
		return component;
	}

	static void Menu()
	{
		MainMenu menu = Add<MainMenu>("Menu");
		menu.TotalScoreText = Add<Text>("TotalScore");
		menu.unlockNextText = Add<Text>("UnlockNext");
		for (int i = 0; i < 30; i++)
		{
			menu.levelButtons[i] = Add<Button>("Level " + (i + 1));
			menu.lockImages[i] = Add<Image>("Lock", menu.levelButtons[i].transform);
		}
		Add<AboutMe>("AboutMe");
		Add<AdMobHelper>("AdMob");
	}

	static void Level()
	{
		Rigidbody car = Add<Rigidbody>("Car");
		car.gameObject.AddComponent<Collider>();
		NewCarEngine engine = car.gameObject.AddComponent<NewCarEngine>();
		engine.gearRation = new int[] { 20, 40, 70, 120 };
		engine.engineGo = car.gameObject.AddComponent<AudioSource>();
		engine.engineAcc = car.gameObject.AddComponent<AudioSource>();
		WheelCollider[] cols = new WheelCollider[4];
		WheelScript[] wheels = new WheelScript[4];
		for (int i = 0; i < 4; i++)
		{
			// Front left, front right, rear left, rear right.
			cols[i] = Add<WheelCollider>("Wheel " + i, car.transform, new Vector3(i % 2 == 0 ? -1 : 1, 0.4f, i < 2 ? 1.5f : -1.5f));
			cols[i].radius = 0.4f;
			cols[i].suspensionDistance = 0.2f;
			wheels[i] = cols[i].gameObject.AddComponent<WheelScript>();
			wheels[i].wheelModel = Add<Transform>("Model", cols[i].transform);
		}
		engine.wheelColFL = cols[0];
		engine.wheelColFR = cols[1];
		engine.wheelColRL = cols[2];
		engine.wheelColRR = cols[3];
		engine.wheelFL = wheels[0];
		engine.wheelFR = wheels[1];
		engine.wheelRL = wheels[2];
		engine.wheelRR = wheels[3];
		for (int side = 0; side < 2; side++)
		{
			FrictionControl3 friction = car.gameObject.AddComponent<FrictionControl3>();
			friction.frontCol = cols[side];
			friction.rearCol = cols[side + 2];
		}

		PickupValue pickupValue = car.gameObject.AddComponent<PickupValue>();
		pickupValue.coinText = Add<Text>("Coins");
		DestroyTimer bubble = Add<DestroyTimer>("Bubble");
		Add<Text>("Label", bubble.transform);
		pickupValue.bubble = Prefab(bubble).gameObject;
		for (int i = 0; i < 3; i++)
		{
			Pickup item = Add<Pickup>("Cargo " + i, car.transform, new Vector3(0, 1.2f, i - 1));
			item.value = 50;
			item.gameObject.tag = "item";
			item.gameObject.AddComponent<Collider>();
		}

		Add<InputSystem>("Input");
		CarCamera carCamera = Add<CarCamera>("Camera");
		carCamera.gameObject.tag = "MainCamera";
		carCamera.gameObject.AddComponent<Camera>();
		carCamera.car = car.transform;

		Win win = Add<Win>("Finish", null, new Vector3(0, 0, FinishZ));
		win.gameObject.AddComponent<Collider>();
		win.winCanvas = Add<Canvas>("Result");
		win.playCanvas = Add<Canvas>("Play");
		win.winScore = Add<Text>("Score", win.winCanvas.transform);
		win.winLabel = Add<Text>("Label", win.winCanvas.transform);
		win.pickupTrigger = pickupValue;

		HighScoreGui highScore = Add<HighScoreGui>("HighScore");
		highScore.NewHighScoreCanvas = Prefab(Add<Canvas>("NewHighScore"));
		highScore.lastHighScoreCanvas = Prefab(Add<Canvas>("LastHighScore"));
		highScore.lastHighScore = Add<Text>("HighScoreText");
		Add<MainMenu>("Menu");
	}
}
