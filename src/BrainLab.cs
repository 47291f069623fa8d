using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The start: builds the prefabs that Unity's scenes would hold, with blank placeholder art, puts a GameLoader holding the
// GameManager prefab in every scene, loads "MainScreen" and hands over to the player loop.
public static class BrainLab
{
	public static void Main()
	{
		Start();
		Player.Run(Console.In);
	}

	public static void Start()
	{
		GameObject loader = new GameObject("GameLoader");
		// The loader keeps the Transform of the GameManager prefab, which its Awake instantiates.
		loader.AddComponent<GameLoader>().gameManager = BuildPrefabs().transform;
		// Every level gets a fresh copy of the loader, and its Awake decides whether a manager is
		// needed.
		Player.Start("MainScreen", level => UnityEngine.Object.Instantiate(loader, loader.transform.position, loader.transform.rotation));
	}

	// The GameManager prefab, with every prefab that the scripts' public fields name.
	public static GameObject BuildPrefabs()
	{
		Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		// Order matters. Prefab links a field only to names already in the dictionary, so each
		// prefab is built after the ones it references, and GameManager comes last.
		prefabs["buttonGUI"] = Prefab<ButtonGUI>("ButtonGUI", prefabs, true);
		// Both image field names share this one prefab.
		prefabs["imgGUI"] = prefabs["GridCaseImgGUIPrefab"] = Prefab<GridCaseImgGUI>("GridCaseImgGUI", prefabs, true);
		GridGUI grid = Prefab<GridGUI>("GridGUI", prefabs, true).GetComponent<GridGUI>();
		grid.width = grid.height = 1000;
		grid.yOffset = 550;
		grid.centerX = true;
		prefabs["prefabGridGUI"] = grid.gameObject;
		GameObject background = Prefab<BackgroundGUI>("BackgroundGUI", prefabs, true);
		background.guiTexture.texture = Placeholder("background");
		AdjustImageGUI adjust = background.AddComponent<AdjustImageGUI>();
		adjust.width = 1080;
		adjust.height = 1920;
		adjust.centerX = adjust.centerY = true;
		prefabs["backgroundGUI"] = background;
		prefabs["ScoreScreenMngGUI"] = Prefab<ScoreScreenManager>("ScoreScreenManager", prefabs);
		prefabs["FinalResultsGUI"] = Prefab<ResultsMng>("ResultsMng", prefabs);
		prefabs["Lab1Lev1Mng"] = Prefab<Lab1Lev1Mng>("Lab1Lev1Mng", prefabs);
		prefabs["Lab1Lev2Mng"] = Prefab<Lab1Lev2Mng>("Lab1Lev2Mng", prefabs);
		prefabs["Lab1Lev3Mng"] = Prefab<Lab1Lev3Mng>("Lab1Lev3Mng", prefabs);
		prefabs["Lab1Lev4Mng"] = Prefab<Lab1Lev4Mng>("Lab1Lev4Mng", prefabs);
		prefabs["Lab2Lev1Mng"] = Prefab<Lab2Lev1Mng>("Lab2Lev1Mng", prefabs);
		prefabs["Lab2Lev2Mng"] = Prefab<Lab2Lev2Mng>("Lab2Lev2Mng", prefabs);
		prefabs["Lab2Lev3Mng"] = Prefab<Lab2Lev3Mng>("Lab2Lev3Mng", prefabs);
		prefabs["Lab2Lev4Mng"] = Prefab<Lab2Lev4Mng>("Lab2Lev4Mng", prefabs);
		prefabs["levelManager"] = Prefab<LevelMng>("LevelMng", prefabs);
		prefabs["mainMenuGUI"] = Prefab<MainScreenMng>("MainScreenMng", prefabs);
		prefabs["labMenuGUI"] = Prefab<LabMenuMng>("LabMenuMng", prefabs);
		prefabs["trainingGUI"] = Prefab<TrainingMng>("TrainingMng", prefabs);
		prefabs["statisticsGUI"] = Prefab<StatisticsMng>("StatisticsMng", prefabs);
		return Prefab<GameManager>("GameManager", prefabs);
	}

	// A prefab holding the script, its Texture, Font and AudioSource fields filled with blank placeholders named after the
	// fields, and its Transform and GameObject fields with the prefabs of those names.
	static GameObject Prefab<T>(string name, Dictionary<string, GameObject> prefabs, bool image = false) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		if (image) go.AddComponent<GUITexture>();
		T script = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Texture)) f.SetValue(script, Placeholder(f.Name));
			else if (f.FieldType == typeof(Font)) f.SetValue(script, new Font(f.Name));
			else if (f.FieldType == typeof(AudioSource)) f.SetValue(script, Audio(f.Name == "loopLevelAudio" ? "GameMusic" : f.Name, typeof(T) == typeof(GameManager)));
			else if (f.FieldType == typeof(Transform) && prefabs.ContainsKey(f.Name)) f.SetValue(script, prefabs[f.Name].transform);
			else if (f.FieldType == typeof(GameObject) && prefabs.ContainsKey(f.Name)) f.SetValue(script, prefabs[f.Name]);
		}
		return go;
	}

	static Texture Placeholder(string name)
	{
		// A 1x1 texture, named after the field so the placeholders can be told apart.
		return new Texture2D(1, 1) { name = name };
	}

	// The GameManager's music loops; every other sound plays once.
	static AudioSource Audio(string name, bool music)
	{
		AudioSource audio = new GameObject(name).AddComponent<AudioSource>();
		audio.loop = music;
		return audio;
	}
}
