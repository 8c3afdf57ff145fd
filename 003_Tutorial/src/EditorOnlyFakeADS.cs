/*
 * Exposes the most recently awakened instance through a static field.
 */
using UnityEngine;

public class EditorOnlyFakeADS : MonoBehaviour
{
    public static EditorOnlyFakeADS instance;

    void Awake()
    {
        instance = this;
    }
}
