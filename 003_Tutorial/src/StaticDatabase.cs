/*
 * A component holding the game's static data tables. Init reuses any serialized level and template
 * databases, recreates the others, then initialises each in turn.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticDatabase : MonoBehaviour
{
	public void Init()
	{
		this.maps ??= new LevelsDB();
		this.templates ??= new TemplatesDB();
		this.buildings = new BuildingsDB();
		this.researches = new ResearchesDB();
		this.upgrades = new UpgradesDB();
		this.stations = new StationsDB();
		this.tutorial = new TutorialDB();
		this.maps.Init();
		this.templates.Init();
		this.buildings.Init();
		this.researches.Init();
		this.upgrades.Init();
		this.stations.Init();
		// This runs after stations.Init, so saved station data is read into the freshly loaded
		// list instead of being replaced by it.
		EditorDataStore.ReadInto(EditorDataStore.StationsPath(this.name), this.stations);
		// localization is not created here and must be assigned beforehand.
		this.localization.Init();
		this.tutorial.Init();
	}

	public string name;

	public EngNotation maxEnergyStore;

	public LevelsDB maps;

	public TemplatesDB templates;

	public BuildingsDB buildings;

	public ResearchesDB researches;

	public UpgradesDB upgrades;

	public StationsDB stations;

	public LocalizationItemsSO localization;

	public TutorialDB tutorial;
}
