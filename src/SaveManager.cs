/*
 * Keeps one GameData in memory and mirrors it to a single binary file in
 * Application.persistentDataPath using BinaryFormatter. getGameData loads lazily on first use,
 * creating and writing default data when no file exists; SaveGameData rewrites the whole file each
 * time and does nothing until data has been loaded.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveManager
{


    static GameData myGameData = null;
	static bool isDataLoaded = false;

	public static void SaveGameData()
	{
        
		if (myGameData == null) {
			Debug.Log ("Could not save data as data does not exist");
			return;
		}

		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/mycutelittlepony.eb");
		bf.Serialize (file, myGameData);
		file.Close ();


	}

	static void LoadGameData()
	{

		if (File.Exists (Application.persistentDataPath + "/mycutelittlepony.eb")) {
			
			BinaryFormatter bf = new BinaryFormatter ();

			FileStream file = File.Open (Application.persistentDataPath + "/mycutelittlepony.eb", FileMode.Open);

			// The finally closes the stream even if deserialization throws; the exception then
			// propagates and isDataLoaded stays unchanged.
			try {
				myGameData = (GameData)bf.Deserialize (file);
			} finally {
				file.Close ();
			}
			isDataLoaded = true;

		} else {



			myGameData = new GameData ();
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Create (Application.persistentDataPath + "/mycutelittlepony.eb");
			bf.Serialize (file, myGameData);
			file.Close ();

			isDataLoaded = true;
		}

	}

    public static GameData getGameData()
    {

        if (!isDataLoaded|| myGameData == null)

            LoadGameData();

        return myGameData;
    }
}
