/*
 * Serializable saved research, stored as its string id alone.
 */
using System;

[Serializable]
public class ResearchSave
{
    public string id;
}
