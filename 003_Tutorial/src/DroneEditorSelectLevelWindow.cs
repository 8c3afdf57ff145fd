using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dreamteck.Splines;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DroneEditorSelectLevelWindow : MonoBehaviour
{
    public LevelUIControl levelPrefab;
    public Camera camera;
    public Transform content;
    public Transform levelsUIContent;
    public Button deleteButton;
    public Button moveLeftButton;
    public Button moveRightButton;
    public Button editButton;
    private LevelUIControl _currentLevel;
    
    private DroneEditorSelectLevelState state;
    
    private List<LevelUIControl> _controls;
    private LevelsDB _db;
    public Camera renderCamera;
    public RenderTexture renderTexture;
    private Vector3 _renderOffset;
    private Vector3 _renderCameraOffset;


    private Coroutine coroutine;
    public void Show()
    {
        levelsUIContent.gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        levelsUIContent.gameObject.SetActive(false);
    }
    public void Init(LevelsDB db)
    {
        _db = db;
        CreateLevels();
        _currentLevel = _controls[0];
        SelectLevel(_currentLevel);
        coroutine = StartCoroutine(RenderTemplates());
    }


    private IEnumerator RenderTemplates()
    {
        var len = _controls.Count;
        int i = 0;

        yield return new WaitUntil(() => _controls[len - 1].image != null);
        
        renderCamera.backgroundColor = new Color(0.39f,0.47f,0.6f);
        renderCamera.clearFlags = CameraClearFlags.Nothing;
        renderCamera.rect = new Rect(0, 0, 1, 1);
        renderCamera.depth = 0;
        renderCamera.targetTexture = renderTexture;
        renderCamera.cameraType = CameraType.Game;
        renderCamera.transform.position = new Vector3(0, 50.32f, -77.83f);
        renderCamera.transform.rotation = Quaternion.Euler(25,0,0);
        
        while (i < len)
        {
            LevelData level = _controls[i].levelData;
            yield return DroneEditorWindow.instance.PlayMap(level.map, level.spot);
            yield return null;
            var texture = DroneTemplates.PrepareTemplate(renderCamera);
            var control = _controls[i];
            control.SetTexture(texture);
            yield return null;
            i++;
        }
    }

    public void Deinit()
    {
        if(coroutine != null)
            StopCoroutine(coroutine);
        ClearLevels();
    }

    private void CreateLevels()
    {
        ClearLevels();
        _controls = new List<LevelUIControl>();
        foreach (var data in _db.levels)
        {
            CreateLevelControl(data);
        }
    }

    private void ClearLevels()
    {
        if (_controls == null)
        {
            _controls = new List<LevelUIControl>();
            return;
        }
        foreach (var control in _controls)
        {
            if (control != null)
                GameObject.Destroy(control.gameObject);
        }

        _controls.Clear();
    }

    private LevelUIControl CreateLevelControl(LevelData level)
    {
        var prefab = GameObject.Instantiate(levelPrefab, content);
        prefab.Init(level);
        prefab.gameObject.name = "Level_"+(1000+level.id);
        if (level.id > _db.levels.Count)
            _db.levels.Add(level);
        _controls.Add(prefab);
        prefab.OnClick += OnLevelClick;
        return prefab;
    }
    

    private void RemoveLevelControl(LevelUIControl level)
    {
        _controls.Remove(level);
        _db.levels.Remove(level.levelData);
        GameObject.Destroy(level.gameObject);
    }
    
    private void OnLevelClick(LevelUIControl control)
    {
        if (_currentLevel == control) return;

        SelectLevel(control);
    }
    

    private void SelectLevel(LevelUIControl control)
    {
        _currentLevel?.Select(false);
        _currentLevel = control;
        _currentLevel.Select(true);
        
        deleteButton.interactable = true;
        editButton.interactable = true;
        moveLeftButton.interactable = _controls.IndexOf(_currentLevel) != 0;
        moveRightButton.interactable = _controls.IndexOf(_currentLevel) != _controls.Count-1;
    }

    public void OnAddLevelClick()
    {
        LevelData level = new LevelData();
        level.id = _controls.Count;
        level.map = _currentLevel.levelData.map;
        level.spot = _currentLevel.levelData.spot;
        level.mode = _currentLevel.levelData.mode;
        level.tasks = new List<TaskData>();

        foreach (var task in _currentLevel.levelData.tasks)
        {
            var newTask = new TaskData();
            newTask.type = TaskData.Type.grab;
            newTask.nailOrder = new int[2];
            newTask.nailOrder[0] = task.nailOrder[0];
            newTask.nailOrder[1] = task.nailOrder[1];
            level.tasks.Add(newTask);
        }
        
        var control = CreateLevelControl(level);
        SelectLevel(control);
        StartCoroutine(RenderTemplates());

    }

    public void OnRemoveLevelClick()
    {
        if (_controls.Any(c => c.levelData.id > 19))
        {
            RemoveLevelControl(_controls.First(c => c.levelData.id > 19));
            StartCoroutine(RenderTemplates());
            SelectLevel(_controls.Last());
        }
    }

    public void OnMoveUpClick()
    {
        MoveLevel(-1);
    }

    private void MoveLevel(int dir)
    {
        int newIndex = _controls.IndexOf(_currentLevel)+dir;
        if (_currentLevel.levelData.id <= 19)
        {
            return;
        }
        
        _db.levels.Remove(_currentLevel.levelData);
        _db.levels.Insert(newIndex,_currentLevel.levelData);
        
        StartCoroutine(RenderTemplates());
        
        _currentLevel.transform.SetAsLastSibling();
        _controls.Remove(_currentLevel);
        _controls.Insert(newIndex,_currentLevel);
        SelectLevel(_currentLevel);
    }

    public void OnMoveDownClick()
    {
        MoveLevel(1);
    }

    public void OnEditLevelClick()
    {
        DroneEditorWindow.instance.SelectLevel(_currentLevel.levelData);
    }

    public void OnBackClick()
    {
        DroneEditorWindow.instance.OnShowStartWindowClick();
    }
    
    public void OnSaveClick()
    {
        DroneEditorWindow.instance.OnSaveClick();
        DroneEditorWindow.instance.OnShowStartWindowClick();
    }
}
