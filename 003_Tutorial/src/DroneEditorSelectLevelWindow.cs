/*
 * Lists the levels of a LevelsDB as clickable items, keeps one of them selected, and lets the
 * player add, delete, reorder and open levels. Each change is written to the database as well as
 * to the item list. Init must run first: it stores the database, builds one item per map and
 * selects the first. A coroutine then renders a preview texture into each item in list order.
 * Edits start new runs, and a run counter makes older runs stop at their next check. _controls is
 * kept in the same order as the items under content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// The selected item. It is null before Init, when there are no levels, and briefly after a
    /// delete.
    /// </summary>
    private LevelUIControl _currentLevel;
    
    private DroneEditorSelectLevelState state;
    
    /// <summary>
    /// One item per map, in display order. It stays null until CreateLevels or ClearLevels first
    /// runs.
    /// </summary>
    private List<LevelUIControl> _controls;
    private LevelsDB _db;
    public Camera renderCamera;
    public RenderTexture renderTexture;
    private Vector3 _renderOffset;
    private Vector3 _renderCameraOffset;


    private Coroutine coroutine;
    /// <summary>
    /// Number of the latest render run; RenderTemplates and Deinit increase it.
    /// </summary>
    private int _renderRun;
    public void Show()
    {
        levelsUIContent.gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        levelsUIContent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds the list from db and selects the first item. With no maps it returns before starting
    /// any rendering and leaves nothing selected.
    /// </summary>
    public void Init(LevelsDB db)
    {
        _db = db;
        state = FSM.instance.GetState<DroneEditorSelectLevelState>();
        CreateLevels();
        if (_controls.Count == 0)
            return;
        _currentLevel = _controls[0];
        SelectLevel(_currentLevel);
        // The handle is kept so that Deinit can stop this run directly.
        coroutine = StartCoroutine(RenderTemplates());
    }


    /// <summary>Copies what the render camera last drew into a texture.</summary>
    private Texture2D PrepareTemplate(Camera camera)
    {
        var target = camera.targetTexture;
        // Without a target texture, the copy is a single pixel.
        var texture = new Texture2D(target != null ? target.width : 1, target != null ? target.height : 1);
        // The target is made the active render texture for ReadPixels and the previous one is
        // restored afterwards, so other rendering keeps its target.
        var previous = RenderTexture.active;
        RenderTexture.active = target;
        texture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
        texture.Apply();
        RenderTexture.active = previous;
        return texture;
    }


    private IEnumerator RenderTemplates()
    {
        // A newer run of the drawing ends the older ones.
        var run = ++_renderRun;
        var len = _controls.Count;
        int i = 0;
        if (len == 0)
            yield break;

        // len is read once when the run starts. The run waits until the last of those items has
        // its image field set.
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
            if (run != _renderRun)
                yield break;
            LevelData level = _controls[i].levelData;
            // Waits one frame so the camera has drawn into renderTexture before its pixels are
            // copied. The run number is checked again after the wait because another run may have
            // started meanwhile.
            yield return null;
            if (run != _renderRun)
                yield break;
            // Each item gets a newly created Texture2D that holds the copy.
            var texture = PrepareTemplate(renderCamera);
            var control = _controls[i];
            control.SetTexture(texture);
            yield return null;
            i++;
        }
    }

    public void Deinit()
    {
        // Ends every run of the drawing, the ones that adding, removing and moving started too.
        _renderRun++;
        if(coroutine != null)
            StopCoroutine(coroutine);
        ClearLevels();
    }

    private void CreateLevels()
    {
        // ClearLevels runs first, so rebuilding destroys the old items rather than stacking new
        // ones under content.
        ClearLevels();
        _controls = new List<LevelUIControl>();
        // Iterates a copy of the maps. Each map is already in _db.Maps, so CreateLevelControl adds
        // none of them again.
        foreach (var data in _db.Maps.ToList())
        {
            CreateLevelControl(data);
        }
    }

    private void ClearLevels()
    {
        // A null list is only created, since there is nothing to destroy yet.
        if (_controls == null)
        {
            _controls = new List<LevelUIControl>();
            return;
        }
        foreach (var control in _controls)
        {
            // Items destroyed elsewhere compare equal to null under Unity's object equality and
            // are skipped.
            if (control != null)
                GameObject.Destroy(control.gameObject);
        }

        _controls.Clear();
    }

    private LevelUIControl CreateLevelControl(LevelData level)
    {
        var levelControl = GameObject.Instantiate(levelPrefab, content);
        levelControl.Init(level);
        // The object name uses id plus 1000, like the item's label: id 5 gives Level_1005.
        levelControl.gameObject.name = "Level_"+(1000+level.id);
        // Only levels not yet in the database are added to it, such as one made by
        // OnAddLevelClick.
        if (!_db.Maps.Contains(level))
            _db.AddLevel(level);
        _controls.Add(levelControl);
        // Every item reports its clicks to OnLevelClick.
        levelControl.OnClick += OnLevelClick;
        return levelControl;
    }
    

    private void RemoveLevelControl(LevelUIControl level)
    {
        // The item leaves the list, then the database, then the scene.
        _controls.Remove(level);
        _db.RemoveLevel(level.levelData);
        GameObject.Destroy(level.gameObject);
    }
    
    private void OnLevelClick(LevelUIControl control)
    {
        // A click on the item that is already selected changes nothing.
        if (_currentLevel == control) return;

        SelectLevel(control);
    }
    

    private void SelectLevel(LevelUIControl control)
    {
        // The previous item, when there is one, is unselected first, so only one selection mark
        // shows.
        _currentLevel?.Select(false);
        _currentLevel = control;
        _currentLevel.Select(true);
        
        deleteButton.interactable = true;
        editButton.interactable = true;
        // The move buttons turn off at the ends of the list. With three items, index 0 turns off
        // left and index 2 turns off right; a single item turns off both.
        moveLeftButton.interactable = _controls.IndexOf(_currentLevel) != 0;
        moveRightButton.interactable = _controls.IndexOf(_currentLevel) != _controls.Count-1;
    }

    public void OnAddLevelClick()
    {
        LevelData level = new LevelData();
        level.id = _db.NextLevelId();
        // The name counts existing maps, not ids: with 4 maps the new level is called Level 5.
        level.name = "Level " + (_db.Maps.Count + 1);
        // The new level copies the width and height of the selected level and a clone of each of
        // its stations. A null station array becomes an empty one.
        if (_currentLevel != null)
        {
            level.width = _currentLevel.levelData.width;
            level.height = _currentLevel.levelData.height;
            level.stations = (_currentLevel.levelData.stations ?? new StationInfo[0]).Select(s => s.Clone()).ToArray();
        }
        
        var control = CreateLevelControl(level);
        SelectLevel(control);
        // The new run reads _controls after the item was added, so the new item is included.
        StartCoroutine(RenderTemplates());

    }

    public void OnRemoveLevelClick()
    {
        // The first twenty levels stay.
        if (_currentLevel != null && _currentLevel.levelData.id > 19)
        {
            RemoveLevelControl(_currentLevel);
            _currentLevel = null;
            StartCoroutine(RenderTemplates());
            // After a delete, the last item becomes the selection, or nothing is selected when the
            // list is empty.
            if (_controls.Count > 0)
                SelectLevel(_controls.Last());
        }
    }

    public void OnMoveUpClick()
    {
        MoveLevel(-1);
    }

    private void MoveLevel(int dir)
    {
        // dir is -1 for up and +1 for down: from index 3, dir -1 gives 2.
        int newIndex = _controls.IndexOf(_currentLevel)+dir;
        // Levels with ids up to 19 are never moved.
        if (_currentLevel.levelData.id <= 19)
        {
            return;
        }
        // A move past either end does nothing: index 0 with dir -1 gives -1 and returns.
        if (newIndex < 0 || newIndex >= _controls.Count)
            return;
        
        // The database is told to move the level by dir. The item is then moved both in the scene
        // hierarchy and in _controls.
        _db.MoveLevel(_currentLevel.levelData, dir);
        
        StartCoroutine(RenderTemplates());
        
        _currentLevel.transform.SetSiblingIndex(newIndex);
        _controls.Remove(_currentLevel);
        _controls.Insert(newIndex,_currentLevel);
        // Reselecting updates the move buttons for the new position.
        SelectLevel(_currentLevel);
    }

    public void OnMoveDownClick()
    {
        MoveLevel(1);
    }

    public void OnEditLevelClick()
    {
        if (_currentLevel != null)
            state.EditLevel(_currentLevel.levelData);
    }

    public void OnBackClick()
    {
        // Back leaves without calling state.Save, unlike OnSaveClick.
        FSM.instance.PopState();
    }
    
    public void OnSaveClick()
    {
        state.Save();
        FSM.instance.PopState();
    }
}
