using System;
using System.IO;
using UnityEngine;

[Serializable]
public class PlayerSave {
  public EconomicSave economic;
  public MapSave map;
  public InventorySave inventory;
  public TutorialSave tutorial;
  public BuildingsProtoSave proto;
  // never save
  bool _newGame = true;
  public void SetNewGame(bool newGame) {
    _newGame = newGame;
  }

  public bool IsNewGame() {
    return _newGame;
  }

  static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerSave.json");

  /// <summary>The player's save from the persistent data folder; a new game when there is none or it is damaged.</summary>
  public static PlayerSave Load() {
    if (File.Exists(FilePath)) {
      try {
        var save = JsonUtility.FromJson<PlayerSave>(File.ReadAllText(FilePath));
        if (save != null) {
          save.SetNewGame(false);
          return save;
        }
      } catch (ArgumentException e) {
        Debug.LogError("The save is damaged and a new game starts: " + e.Message);
      }
    }
    return JsonUtility.FromJson<PlayerSave>("{}");
  }

  /// <summary>Writes the save to the persistent data folder.</summary>
  public void Write() {
    File.WriteAllText(FilePath, JsonUtility.ToJson(this, true));
  }

  /// <summary>Forgets the saved game: the next start is a new game.</summary>
  public static void Delete() {
    if (File.Exists(FilePath)) File.Delete(FilePath);
  }
}
