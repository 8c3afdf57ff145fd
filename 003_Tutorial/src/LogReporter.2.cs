using UnityEngine;

public static class LogReporter
{
}
