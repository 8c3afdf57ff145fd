using Tutorial;
using UnityEngine;

public class TutorialDB
{
    public TutorialData data;

    public TutorialStageData FindStage(int stage)
    {
        return default(TutorialStageData);
    }

    public void Init()
    {
    }

    public int GetStageId(TutorialStageData sequenceData)
    {
        return default(int);
    }
}
