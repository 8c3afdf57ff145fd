/*
 * Holds the editable list of station templates, found by id. Each added template gets a fresh id
 * from a counter that is serialized with the list, so ids keep counting up across save and load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TemplatesDB
{
	/// <summary>Reads the station templates that the editors saved for the current profile, or else the shipped ones (Resources/TemplatesDB.json), when none are held yet.</summary>
	public void Init()
	{
		if (this._templates.Count == 0)
		{
			EditorDataStore.ReadInto(EditorDataStore.TemplatesPath(EditorDataStore.CurrentProfile), this);
		}
		TextAsset data = Resources.Load<TextAsset>("TemplatesDB");
		if (this._templates.Count == 0 && data != null)
		{
			JsonUtility.FromJsonOverwrite(data.text, this);
		}
	}

	public TemplateData FindTemplate(int id)
	{
		return this.Templates.Find((TemplateData t) => t.id == id);
	}

	public void AddTemplate(TemplateData data)
	{
		// Any id the template already had is replaced. Ids come from the counter rather than the
		// list, so removing a template never frees its id for reuse; a counter at 4 hands out 4
		// and stores 5.
		data.id = this.NextTemplateId();
		this.Templates.Add(data);
	}

	public void AddTemplate(int width, int height)
	{
		this.AddTemplate(new TemplateData
		{
			width = width,
			height = height,
			name = "Template " + (this.Templates.Count + 1)
		});
	}

	public List<TemplateData> Templates
	{
		get
		{
			return this._templates;
		}
	}

	public int NextTemplateId()
	{
		return this.nextIndex++;
	}

	public void RemoveTemplate(TemplateData selectedTemplateData)
	{
		this.Templates.Remove(selectedTemplateData);
	}

	[SerializeField]
	private int nextIndex;

	[SerializeField]
	private List<TemplateData> _templates = new List<TemplateData>();
}
