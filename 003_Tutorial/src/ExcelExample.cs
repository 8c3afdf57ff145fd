using System;  
using UnityEngine;  

[Serializable]  
public class ExcelExampleData {  
    [SerializeField] int id;  
    [SerializeField] string name;  
    [SerializeField] float strength; 
    [SerializeField] Difficulty difficulty;

    public int Id { get => id; set => id = value; }
    public string Name { get => name; set => name = value; }
    public float Strength { get => strength; set => strength = value; }
    public Difficulty DIFFICULTY { get => difficulty; set => difficulty = value; }
}  

[Serializable]  
//The ScriptableObject script that stores multiple ExcelExampleData  
public class ExcelExample : ScriptableObject {  
     [HideInInspector][SerializeField] public string SheetName;    //Declares "public string" type variable.  
     [HideInInspector][SerializeField] public string WorksheetName;    //Declares "public string" type variable.  
     public ExcelExampleData[] dataArray;    //Declares array of ExcelExampleData.  
}  
