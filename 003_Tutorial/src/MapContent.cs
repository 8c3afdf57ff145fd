/*
 * Holds scene references to a content and an environment transform.
 */
using UnityEngine;

public class MapContent : MonoBehaviour
{
    public Transform content;
    public Transform env;

    void Start()
    {
    }

    void Update()
    {
    }
}
