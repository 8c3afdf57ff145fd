using UnityEngine;

/// <summary>A station's ground: its environment sprite and the parent of its skin layers.</summary>
public class GroundView : MonoBehaviour
{
    public SpriteRenderer env;
    public Transform layers;

    public void ReplaceEnvTransform(Transform value)
    {
        if (env != null && env.transform != value) Destroy(env.gameObject);
        env = value.GetComponent<SpriteRenderer>() ?? value.gameObject.AddComponent<SpriteRenderer>();
    }
}
