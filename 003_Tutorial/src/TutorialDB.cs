using Tutorial;
using UnityEngine;

public class TutorialDB
{
    public TutorialData data;

    public TutorialStageData FindStage(int stage)
    {
        if (data != null && data.array != null && stage >= 0 && stage < data.array.Length)
            return data.array[stage];
        return default(TutorialStageData);
    }

    /// <summary>
    /// Loads the tutorial's stages (Resources/TutorialData) and builds their triggers. With no data
    /// shipped, data stays null and the game runs without a tutorial.
    /// </summary>
    public void Init()
    {
        data = Resources.Load<TutorialData>("TutorialData");
        if (data != null && data.array != null)
            data.Init();
    }

    public int GetStageId(TutorialStageData sequenceData)
    {
        if (data != null && data.array != null && sequenceData != null)
            return System.Array.IndexOf(data.array, sequenceData);
        return default(int);
    }
}
