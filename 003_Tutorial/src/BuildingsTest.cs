/*
 * A Unity component whose Start and Update hooks run no code.
 */
using Entitas;
using UnityEngine;

public class BuildingsTest : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
