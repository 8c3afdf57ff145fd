using System;

[Serializable]
public class PlayerPreferences
{
    public bool animationEnabled;
    public bool animatedBuildings;
}
