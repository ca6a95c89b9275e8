/*
 * Saves player progress in a binary file under the persistent data path: best score per mode,
 * currency, bought shop items, achievement flags and a running score total. Awake sets default
 * background prefs and, when IsStart is set, creates the file for a new player. ItemCheck loads
 * the file into this component's fields, CheckScore folds a finished round in, and UpdateData
 * overwrites the file from the fields. BuyItem and AchievementCompleted change a field, save, then
 * reload, so the fields and the file agree. A binder limits what deserialization accepts.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using CopyClockResources;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Indexes into the 18-entry achievement array, running 0 to 17 with no gaps.
/// </summary>
public static class AchievementList {
    public const int TUTORIAL = 0;
    public const int CLASSIC10 = 1;
    public const int CLASSIC20 = 2;
    public const int CLASSIC50 = 3;
    public const int WORDY10 = 4;
    public const int WORDY20 = 5;
    public const int WORDY50 = 6;
    public const int FADE10 = 7;
    public const int FADE20 = 8;
    public const int FADE50 = 9;
    public const int MATH10 = 10;
    public const int MATH20 = 11;
    public const int MATH50 = 12;
    public const int ULTIMATE10 = 13;
    public const int ULTIMATE20 = 14;
    public const int ULTIMATE50 = 15;
    public const int SCORE100 = 16;
    public const int SCORE1000 = 17;
}

public class StoreData : MonoBehaviour {
	/// <summary>
	/// Appended to the persistent data path, so the leading slash serves as the separator.
	/// </summary>
	private const string FILE_NAME = "/CopyClock.dat";

    private int accumulatedScore;

	public bool IsStart;
	/// <summary>
	/// These arrays are replaced by the loaded ones whenever ItemCheck or CheckScore runs.
	/// gameScores is indexed by game mode, 0 to 4.
	/// </summary>
	public bool[] ShopItem = new bool[16];
	public bool[] AchList = new bool[18];
	public int[] gameScores = new int[5];
	public int Currency { get; set;}

	void Awake() {
		Debug.Log (PlayerPrefs.GetString ("noob"));
		// A Background key that was never set reads as empty, so the first run gets default
		// material and icon names.
		if (PlayerPrefs.GetString ("Background") == string.Empty) {
			PlayerPrefs.SetString ("Background", "ClockMat");
			PlayerPrefs.SetString ("Icon", "ClockIcon");
		}

		if (IsStart == true) {
			// Only a missing file is created; an existing save is kept.
			if (!File.Exists (Application.persistentDataPath + FILE_NAME)) {
				BinaryFormatter bf = new BinaryFormatter ();
				FileStream file = File.Create (Application.persistentDataPath + FILE_NAME);

				PlayerData data = new PlayerData ();
				data.NewPlayer ();

				bf.Serialize (file, data);
				file.Close ();
			} 
		}
	}

	/// <summary>
	/// Adds a round to the totals. For example, with stored currency 40 and total 90, a score of 15
	/// gives currency 55 and total 105, which unlocks SCORE100. The mode's best rises only if the
	/// new score beats it.
	/// </summary>
	public void CheckScore(int gameMode, int score) {
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerDataBinder ();
		FileStream file = File.Open (Application.persistentDataPath + FILE_NAME, FileMode.Open);
		PlayerData data = (PlayerData)bf.Deserialize (file);
		gameScores = data.Score;
		ShopItem = data.Item;
		AchList = data.AchList;
        accumulatedScore = data.accumulatedScore;

		//SCORE STUFF
		Currency = score;
		Currency += data.Currency;
        accumulatedScore += score;
		//FILE STUFF
		bf.Serialize (file, data);
		file.Close ();

        // AchievementCompleted saves and reloads the current fields, including the new currency
        // and total.
        if (accumulatedScore >= 100) {
            AchievementCompleted(AchievementList.SCORE100);
        }
        if (accumulatedScore >= 1000) {
            AchievementCompleted(AchievementList.SCORE1000);
        }

		//SCORE STUFF
		if (gameScores [gameMode] < score) {
			gameScores [gameMode] = score;
		}

		UpdateData ();

		// ShowScore reads these two prefs.
		PlayerPrefs.SetInt ("GameModeScore", gameScores [gameMode]);
		PlayerPrefs.SetInt ("CurrentScore", score);
	}

	public void UpdateData () {
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates, so the save is fully replaced by the current fields.
		FileStream file = File.Create (Application.persistentDataPath + FILE_NAME);

		PlayerData data = new PlayerData ();

		data.Score = gameScores;
		data.Currency = Currency;
		data.Item = ShopItem;
		data.AchList = AchList;
        data.accumulatedScore = accumulatedScore;

		bf.Serialize (file, data);
		file.Close ();
	}

	/// <summary>
	/// Reads one mode's best score from the file without changing any fields.
	/// </summary>
	public int RetrieveScore(int gameMode) {
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerDataBinder ();
		FileStream file = File.Open (Application.persistentDataPath + FILE_NAME, FileMode.Open);

		PlayerData data = (PlayerData)bf.Deserialize (file);
		int getScore = data.Score [gameMode];

		bf.Serialize (file, data);
		file.Close ();
		return getScore;
	}

    // CHECKS YOUR SCORE AS WELL
	public bool ItemCheck() {
		// Loads every saved field into this component. The return value is always true.
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerDataBinder ();
		FileStream file = File.Open (Application.persistentDataPath + FILE_NAME, FileMode.Open);

		PlayerData data = (PlayerData)bf.Deserialize (file);
		gameScores = data.Score;
		Currency = data.Currency;
		ShopItem = data.Item;
		AchList = data.AchList;
        accumulatedScore = data.accumulatedScore;

		bf.Serialize (file, data);
		file.Close ();
		return true;
	}

	public void BuyItem(int cost, int itemNum) {
		// The caller must make sure currency covers the cost; ShopItem.ShopButton checks this
		// first.
		Currency -= cost;
		ShopItem [itemNum] = true;
		UpdateData ();
		ItemCheck ();
	}

	public void AchievementCompleted(int achNum) {
		AchList [achNum] = true;
		UpdateData ();
		ItemCheck ();
	}
}

/// <summary>
/// Matches only PlayerData, int[] and bool[] by full type name and ignores the assembly name. Any
/// other type in the stream throws SerializationException.
/// </summary>
sealed class PlayerDataBinder : SerializationBinder {
	public override Type BindToType(string assemblyName, string typeName) {
		if (typeName == typeof(PlayerData).FullName)
			return typeof(PlayerData);
		if (typeName == typeof(int[]).FullName)
			return typeof(int[]);
		if (typeName == typeof(bool[]).FullName)
			return typeof(bool[]);
		throw new SerializationException ("Unexpected type in save data: " + typeName);
	}
}

/// <summary>
/// The saved record. BinaryFormatter stores these fields by name and type, so renaming or retyping
/// one stops old saves from loading.
/// </summary>
[Serializable]
class PlayerData {
	public int Currency;
    public int accumulatedScore;
	public int[] Score = new int[5];
	public bool[] Item = new bool[16];
	public bool[] AchList = new bool[18];

	public void NewPlayer() {
		for (int i = 0; i < Score.Length; i++) {
			Score [i] = 0;
		}
		for (int i = 0; i < Item.Length; i++) {
			Item [i] = false;
		}
		for (int i = 0; i < AchList.Length; i++) {
			AchList [i] = false;
		}
		// A new player owns shop item 0 from the start.
		Item [0] = true;
        accumulatedScore = 0;
		Currency = 0;
	}
}
