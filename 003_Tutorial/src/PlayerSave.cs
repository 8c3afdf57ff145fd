using System;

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
}
