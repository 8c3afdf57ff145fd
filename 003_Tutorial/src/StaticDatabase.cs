using System;

[Serializable]
public class StaticDatabase
{
	public void Init()
	{
		this.maps.Init();
		this.templates.Init();
		this.buildings.Init();
		this.researches.Init();
		this.upgrades.Init();
		this.stations.Init();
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
