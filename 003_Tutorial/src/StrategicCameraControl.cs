/*
 * Moves an orthographic map camera over a cell grid and turns pointer input into cell events. Init
 * stores the map rectangle and zoom limits, then derives the scroll bounds through UpdateSize and
 * UpdateBounds. Direct moves pass through UpdatePosition, which clamps the transform into those
 * bounds. Pointer handlers track the cell under the pointer in _currentPos and raise OnCellOver,
 * OnCellOut and OnMapClick as it changes. A left press starts draw mode, and a right drag switches
 * between draw and scroll modes depending on how long after the press it happens. Awake sets the
 * static instance that other states use.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class StrategicCameraControl : MonoBehaviour,IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, IPointerExitHandler,IPointerEnterHandler, IPointerDownHandler,IPointerUpHandler, IPointerClickHandler, ICameraPitchHandler, IOrientationChangedHandler
{
    /// <summary>
    /// Set in Awake; if several exist, the last one to wake is kept.
    /// </summary>
    public static StrategicCameraControl instance;
    /// <summary>The whole map in cells, as the camera was set up for it.</summary>
    public static Rect full;
    /// <summary>
    /// Seconds after the press before a right drag in draw mode turns into scrolling.
    /// </summary>
    public const float ModeSwitchTime = 0.5f;
    
    public System.Action<Point> OnMapClick;
    public OnMapHoverDelegate OnMapHovered;
    public System.Action<Point, MapDragMode> OnDragModeSwitched;
    /// <summary>
    /// Raised when the tracked cell changes to a new one, when the pointer first comes over the
    /// map, after a zoom, and by TapCell.
    /// </summary>
    public System.Action<Point> OnCellOver;
    public System.Action<Point> OnCellDragOver;
    /// <summary>
    /// Raised for the cell being left, and also on pointer up and after a zoom.
    /// </summary>
    public System.Action<Point> OnCellOut;
    public System.Action<Vector2> OnPositionUpdate;
    public System.Action OnMapOut;

    public new Camera camera;
    public BoxCollider2D collider;

    Vector3 origin;

    public float minScroll;
    /// <summary>
    /// These are the working zoom limits set by Init and devSetCameraMaxDistance; the public fields
    /// are only the starting values.
    /// </summary>
    float _minScroll;
    public float maxScroll;
    float _maxScroll;
    public float defaultScroll;
    public float scrollSpeed;
    public float pitchSpeed;

    float AspectRatio => 9f / 16;
    float UsableWidth => 142.5f;
    float UsableHeight => 257.548f;

    float _horizontalExtent;
    float _verticalExtent;
    float _radius;

    Bounds _scrollBounds;
    bool _mapInited;

    Bounds _mapBounds;

    bool _dragStarted;

    bool _mouseOver;

    /// <summary>
    /// Map size in cells, with a fixed offset of 1 and 2 in x and y; its width and height drive
    /// MapCenter, MapSize and the collider size.
    /// </summary>
    Rect templateViewScreen;

    /// <summary>
    /// Time of the last press, compared with ModeSwitchTime during right drags.
    /// </summary>
    float _pointerDownTime;
    MapDragMode _dragMode;

    public LayerMask raycastLayerMask;

    /// <summary>
    /// Cell currently under the pointer, or null when none is tracked.
    /// </summary>
    Point? _currentPos;

    /// <summary>
    /// Cell where the current drag began; in scroll mode the camera moves relative to it.
    /// </summary>
    Point? _downPos;

    bool _isHorizontalLayout;

    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Must run before zooming or focusing: it fills in the camera and collider, then sets the zoom
    /// range, cell extents and bounds. Example: with maxScroll 0 and a camera size of 10, the
    /// maximum zoom is 10, raised to minScroll if minScroll is larger.
    /// </summary>
    public void Init(Rect rect)
    {
        full = rect;
        if (camera == null)
            camera = Camera.main;
        if (collider == null)
            collider = GetComponent<BoxCollider2D>() ?? gameObject.AddComponent<BoxCollider2D>();
        _minScroll = minScroll;
        _maxScroll = Mathf.Max(maxScroll > 0f ? maxScroll : camera.orthographicSize, _minScroll);
        if (defaultScroll > 0f)
            camera.orthographicSize = Mathf.Clamp(defaultScroll, _minScroll, _maxScroll);
        _horizontalExtent = Settings.CELL_WIDTH_UNITS / 2f;
        _verticalExtent = _horizontalExtent * 0.57735f;
        UpdateSize(rect.width, rect.height);
        // The screen size is recorded so UpdateScale only rebuilds the bounds after a real change.
        _screenSize = new Vector2(Screen.width, Screen.height);
    }

    Vector2 _screenSize;

    /// <summary>Keeps the camera's bounds fitting the screen when the screen's size changes.</summary>
    public void UpdateScale()
    {
        var screenSize = new Vector2(Screen.width, Screen.height);
        // A null camera means Init has not run; an unchanged screen size means there is nothing to
        // recompute.
        if (camera == null || screenSize == _screenSize)
            return;
        _screenSize = screenSize;
        UpdateBounds();
        UpdatePosition(transform.position);
    }

    /// <summary>Lets the camera move over the area from the origin to the given corner.</summary>
    public void SetNewBounds(Vector2 corner)
    {
        // The centre is half the corner and the size is the corner's absolute value. Example: a
        // corner of (-20, 10) allows x from -20 to 0 and y from 0 to 10.
        _scrollBounds = new Bounds(new Vector3(corner.x / 2f, corner.y / 2f, 0f),
            new Vector3(Mathf.Abs(corner.x), Mathf.Abs(corner.y), 1f));
        UpdatePosition(transform.position);
    }

    /// <summary>A screen point, as a position relative to the camera.</summary>
    public Vector3 screenToCameraPoint(Vector2 screenPosition)
    {
        // Subtracting the transform's position gives the point relative to the camera rig.
        return screenPosition.ScreenToWorld(camera) - transform.position;
    }

    /// <summary>Where a cell is drawn, relative to the map.</summary>
    public Vector3 toLocalPosition(Point cell)
    {
        return cell.ToUnityPositionDesign();
    }

    /// <summary>A tap on a cell of the map: the pointer comes over the cell, then clicks it.</summary>
    public void TapCell(int x, int y)
    {
        // Raising OnCellOver before OnMapClick lets hover handlers, such as the placement check,
        // run before the click handlers.
        OnCellOver?.Invoke(new Point(x, y));
        OnMapClick?.Invoke(new Point(x, y));
    }

    public void devSetCameraMaxDistance(float val)
    {
        _maxScroll = val;
    }

    void OnDrawGizmos()
    {
    }

    public void OnMouseOver()
    {
        _mouseOver = true;

        // Check runs 0.2 s later; if the pointer has left by then, OnMapOut fires and the hover
        // position is reset to zero.
        Invoke(nameof(Check), 0.2f);
    }

    void Check()
    {
        if(!_mouseOver)
        {
            OnMapOut?.Invoke();

            OnMapHovered?.Invoke(Vector2.zero);
        }
    }

    public void OnMouseOut()
    {
        _mouseOver = false;
    }

    public void OnMouseExit()
    {
        OnMouseOut();
    }
    
    /// <summary>
    /// Runs at both the start and the end of a drag. In scroll mode the drag start becomes the grid
    /// cell under the screen point; in draw mode it becomes the current cell. In either mode the
    /// current cell, if any, is clicked.
    /// </summary>
    void BeginOrEndDrag(PointerEventData e)
    {
        Vector3 downPos;
        switch (_dragMode)
        {
            case MapDragMode.Scroll:
                Ray ray = camera.ScreenPointToRay(e.position);
                downPos = e.position;
                _downPos?.Dispose();
                _downPos = DataConverter.WorldToGrid(downPos);
                break;
            
            case MapDragMode.Draw:
                _downPos = _currentPos;
                
                break;
        }
        
        if (_currentPos.HasValue)
            OnMapClick?.Invoke(_currentPos.Value);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("OnBeginDrag:" + eventData.delta);
        // The camera moves smoothly while it is dragged.
        Global.instance.activateHighFps();
        BeginOrEndDrag(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag: " + eventData.delta);
        BeginOrEndDrag(eventData);
    }

    /// <summary>
    /// The old current cell becomes the drag start and is clicked. The current cell is then reread
    /// from the pointer, and listeners learn the new mode along with that cell.
    /// </summary>
    private void ChangeDragMode(MapDragMode mode)
    {
        Debug.Log("CHANGE" + mode);
        _downPos?.Dispose();
        _downPos = _currentPos;
        _currentPos?.Dispose();
        _currentPos = DataConverter.WorldToGrid(Input.mousePosition);

        if (_downPos.HasValue)
            OnMapClick?.Invoke(_downPos.Value);

        _dragMode = mode;
        UpdateCurrentPos();

        if (_currentPos.HasValue)
            OnDragModeSwitched?.Invoke(_currentPos.Value, _dragMode);
    }

    /// <summary>
    /// Reports the world point under the pointer, or zero when the raycast hits nothing in
    /// raycastLayerMask, then pans or paints depending on the mode.
    /// </summary>
    void ProcessDrag(PointerEventData e)
    {
        Ray ray = camera.ScreenPointToRay(e.position);

        RaycastHit result;
        if (Physics.Raycast(ray, out result, float.MaxValue, raycastLayerMask))
        {
            Vector2 pos = result.point;

            OnPositionUpdate?.Invoke(pos);
        }
        else
        {
            OnPositionUpdate?.Invoke(Vector2.zero);
        }

        switch (_dragMode)
        {
            case MapDragMode.Scroll:
                if (!_downPos.HasValue)
                    break;
                if (swipeDisabled)
                    break;

                Vector3 downPos = ray.origin;

                var p = _downPos.Value.ToUnityPositionDesign();

                // The delta simplifies to p - downPos. Example: a start cell drawn at (4, 2) with
                // the ray origin at (5, 2) moves the camera by (-1, 0).
                Move(transform.position - (downPos + transform.position - p));

                break;
            case MapDragMode.Draw:
                // Each new cell the pointer crosses is left, clicked and entered, so a drag marks
                // cells one after another; staying in the same cell does nothing.
                Point pt = DataConverter.WorldToGrid(Input.mousePosition);
                if (_currentPos != pt)
                {
                    OnCellDragOver?.Invoke(pt);

                    if (_currentPos.HasValue)
                        CellOut(_currentPos.Value);
                    _currentPos?.Dispose();

                    _currentPos = pt;
                    OnMapClick?.Invoke(pt);
                    CellOver(pt);
                }

                break;

        }
    }

    /// <summary>
    /// Only right drags switch mode. Example: a right drag 0.7 s after the press in draw mode turns
    /// into scrolling; one 0.3 s after the press in scroll mode, with a drag start set, turns back
    /// into drawing.
    /// </summary>
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            float time = Time.time - _pointerDownTime;

            if (time >= ModeSwitchTime && _dragMode == MapDragMode.Draw)
            {
                _currentPos?.Dispose();
                _currentPos = DataConverter.WorldToGrid(Input.mousePosition);

                ChangeDragMode(MapDragMode.Scroll);
            }

            if (time < ModeSwitchTime && _downPos != null && _dragMode == MapDragMode.Scroll)
            {
                ChangeDragMode(MapDragMode.Draw);
            }
        }

        ProcessDrag(eventData);
    }

    void IScrollHandler.OnScroll(PointerEventData eventData)
    {
        Scroll(eventData.scrollDelta.y * scrollSpeed);
    }

    public void OnPitch(PitchEventData eventData)
    {
        Scroll(-eventData.delta * pitchSpeed);
    }

    public void OnPointerClick(PointerEventData e)
    {
        // A click moves the camera only in the horizontal layout: the click's world position is
        // subtracted from the current position, then clamped.
        if (_isHorizontalLayout)
        {
            UpdatePosition(transform.position - e.position.ScreenToWorld(camera));
        }
    }
    public void OnOrientationChanged(OrientationEventData eventData)
    {
        if(eventData.isHorizontal)
        {
            // Turning horizontal resets the camera to the origin, clamped into the bounds.
            UpdatePosition(Vector3.zero);
            _isHorizontalLayout = true;
        }
        else
            _isHorizontalLayout = false;
    }
    
    public void SetMapBounds(Bounds bounds) 
    {
        _mapInited = true;
        _mapBounds = bounds;
    }
    
    /// <summary>
    /// A positive delta shrinks orthographicSize. Example: size 10, delta 3 and a range of 5 to 20
    /// give 7; delta 8 gives 2, which is clamped to 5.
    /// </summary>
    void Scroll(float delta) 
    {
        _updateScroll(Mathf.Clamp(camera.orthographicSize - delta, _minScroll, _maxScroll));
    }
    
    /// <summary>
    /// After a zoom the cell under the pointer may differ, so the old cell gets OnCellOut and the
    /// freshly read one gets OnCellOver, even when both are the same cell.
    /// </summary>
    void _updateScroll(float rad) 
    {
        camera.orthographicSize = rad;
        UpdateBounds();
        UpdatePosition(transform.position);
        Debug.Log("_updateScrol");
        if (_currentPos.HasValue)
            OnCellOut?.Invoke(_currentPos.Value);
        UpdateCurrentPosInternal();
        if (_currentPos.HasValue)
            OnCellOver?.Invoke(_currentPos.Value);
    }

    public void UpdateScroll(float r)
    {
        Scroll(r);
    }
    
    /// <summary>
    /// Each value is +2 or -2, depending on which way the camera faces along the x and negative y
    /// axes; UpdateBounds scales the zoom by them.
    /// </summary>
    public float HorizontalMod => Mathf.Sign(Vector3.Dot(Vector3.right, transform.forward)) * 2;
    public float VerticalMod => Mathf.Sign(Vector3.Dot(-Vector3.up, transform.forward)) * 2;
    
    /// <summary>
    /// Shrinks the scroll area by the visible extent. A negative size is clamped to zero, so a view
    /// larger than the map pins the camera to MapCenter on that axis; the zero z size also holds z
    /// at the centre's z.
    /// </summary>
    void UpdateBounds() 
    {
        var widthExtent = camera.orthographicSize * HorizontalMod;
        var heightExtent = camera.orthographicSize * VerticalMod;

        _horizontalExtent = Settings.CELL_WIDTH_UNITS / 2f;
        _verticalExtent = _horizontalExtent * 0.57735f;

        _scrollBounds = new Bounds(MapCenter, new Vector3(Mathf.Max(0f, MapSize.x - widthExtent * 0.57735f), Mathf.Max(0f, MapSize.y - heightExtent), 0f));
    }
        
    void Move(Vector3 delta) 
    {        
        UpdatePosition(transform.position + delta);
    }

    void UpdatePosition(Vector3 pos) 
    {
        // Direct moves are clamped here, which is why SetNewBounds, zooms and instant focus calls
        // end in UpdatePosition.
        transform.position = _scrollBounds.ClosestPoint(pos);
        UpdateCurrentPos();
    }

    /// <summary>
    /// Centres on the grid cell: c - localPos works out to the clamped cell position itself. With
    /// time 0 the camera jumps at once and the callback is not called; otherwise DOTween moves it
    /// with InOutSine easing and calls the callback when the move completes.
    /// </summary>
    public void FocusAt(Vector2 p, float time, TweenCallback callback = null)
    {
        var pos = p.ToGrid2d();
        var c = new Vector3(_scrollBounds.center.x, transform.position.y, _scrollBounds.center.z);
        var size = new Vector3(templateViewScreen.width + 0.5f, 0, templateViewScreen.height + 0.5f) * _verticalExtent;
        var localPos = c - _scrollBounds.ClosestPoint(pos.ToUnityPositionDesign());

        if (time == 0f)
            UpdatePosition(c - localPos);
        else
            transform.DOMove(c - localPos, time).SetEase(Ease.InOutSine).OnComplete(callback);
    }
    
    /// <summary>
    /// Same as the Vector2 overload, for a cell already given as a Point.
    /// </summary>
    public void FocusAt(Point pos, float time, TweenCallback callback)
    {
        var c = new Vector3(_scrollBounds.center.x, transform.position.y, _scrollBounds.center.z);
        var size = new Vector3(templateViewScreen.width + 0.5f, 0, templateViewScreen.height + 0.5f) * _verticalExtent;
        var localPos = c - _scrollBounds.ClosestPoint(pos.ToUnityPositionDesign());

        if (time == 0f)
            UpdatePosition(c - localPos);
        else
            transform.DOMove(c - localPos, time).SetEase(Ease.InOutSine).OnComplete(callback);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        _mouseOver = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        _mouseOver = true;
    }
    
    /// <summary>
    /// Rebuilds the map rectangle from a size in cells and resizes the collider. It then resets the
    /// scroll bounds to the full map, narrows them to the view, and jumps to the map's middle.
    /// Example: width 10 and height 6 focus on (4.5, 2.5).
    /// </summary>
    public void UpdateSize(float width, float height) 
    {
        templateViewScreen = new Rect(1, 2, width, height);
        // Example: width 10 gives an x size of 1 + 10 + 1, that is 12 horizontal extents; height 6
        // gives 2 + 1 + 6, that is 9 vertical extents.
        collider.size = new Vector4((templateViewScreen.x + templateViewScreen.width + 1) * 1f * _horizontalExtent, (templateViewScreen.y + 1 + templateViewScreen.height) * _verticalExtent, 1);

        _scrollBounds = new Bounds(MapCenter, MapSize);

        UpdateBounds();

        FocusAt(new Vector2(width / 2f - 0.5f, height / 2f - 0.5f), 0);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Only a left press starts draw mode; other buttons keep the previous mode.
        _pointerDownTime = Time.time;
        
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            _dragMode = MapDragMode.Draw;
        }
    }

    /// <summary>
    /// Rereads the cell under the pointer, clicks it, and then reports leaving it.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        _currentPos?.Dispose();
        _currentPos = DataConverter.WorldToGrid(Input.mousePosition);
        
        OnMapClick?.Invoke(_currentPos.Value);
        OnCellOut?.Invoke(_currentPos.Value);
    }

    void Update()
    {
        // The pointer over the map: the cell it is over, as it comes, moves and leaves.
        if (_mouseOver == _wasOver && Input.mousePosition == _lastPointer)
            return;
        // These are stored so the next frame can skip work when neither the hover state nor the
        // pointer has changed.
        _wasOver = _mouseOver;
        _lastPointer = Input.mousePosition;
        // On the first frame over the map with no tracked cell, the cell is read and entered
        // directly.
        if (_mouseOver && !_currentPos.HasValue)
        {
            _currentPos = DataConverter.WorldToGrid(Input.mousePosition);
            OnCellOver?.Invoke(_currentPos.Value);
            return;
        }
        UpdateCurrentPos();
    }

    /// <summary>Drags do not move the camera (see StrategicCameraSwipe).</summary>
    internal bool swipeDisabled;
    bool _wasOver;
    Vector3 _lastPointer;

    /// <summary>The map's middle and size in the world: its cells as Settings.PointToPos draws them.</summary>
    Vector3 MapCenter => new Vector3((templateViewScreen.width - 1) * Settings.CELL_WIDTH_UNITS, (templateViewScreen.height - 1) * Settings.CELL_HEIGHT_UNITS) / 2f;
    /// <summary>
    /// Example: a 10×6 map whose cells are w wide and h high has size (10w, 6h) and centre (4.5w,
    /// 2.5h).
    /// </summary>
    Vector3 MapSize => new Vector3(templateViewScreen.width * Settings.CELL_WIDTH_UNITS, templateViewScreen.height * Settings.CELL_HEIGHT_UNITS);

    /// <summary>
    /// Does nothing while no cell is tracked or while the tracked cell is invalid. Over the map, a
    /// change of cell raises OnCellOut for the old cell and OnCellOver for the new one; off the
    /// map, the cell is left and tracking stops.
    /// </summary>
    void UpdateCurrentPos()
    {
        if(_currentPos == null)
            return;
        if(DataConverter.IsFieldInvalid(_currentPos.Value))
        {
           print("Invalid Pos = " + _currentPos);
           return;
        }

        if (_mouseOver)
        {
            var pt = DataConverter.WorldToGrid(Input.mousePosition);
            if (_currentPos != pt)
            {
                OnCellOut?.Invoke(_currentPos.Value);
                _currentPos?.Dispose();

                _currentPos = pt;
                print("pos = " + _currentPos);
                OnCellOver?.Invoke(_currentPos.Value);
            }
        }
        else
        {
            OnCellOut?.Invoke(_currentPos.Value);
            _currentPos?.Dispose();
            _currentPos = null;
        }
    }

    /// <summary>
    /// Tracks the cell like UpdateCurrentPos but raises no events, so _updateScroll can send them
    /// itself around the zoom.
    /// </summary>
    void UpdateCurrentPosInternal()
    {
        if (_mouseOver)
        {
            var pt = DataConverter.WorldToGrid(Input.mousePosition);
            if (_currentPos != pt)
            {
                _currentPos?.Dispose();
                _currentPos = pt;
            }
        }
        else
        {
            _currentPos?.Dispose();
            _currentPos = null;
        }
    }
    
    public Point GetCameraPosition() 
    {
        var vector = new Vector2(transform.position.x, transform.position.z);
        
        // Converts the camera's world position to the grid cell beneath it.
        return DataConverter.PosToPoint(transform.position);
    }

    public Point GetCurrentPosition()
    {
        // With no tracked cell this returns the default Point.
        return _currentPos.GetValueOrDefault();
    }

    void CellOver(Point point)
    {
        OnCellOver?.Invoke(point);
    }
    
    void CellOut(Point currentPos) 
    {      
        OnCellOut?.Invoke(currentPos);
    }
    public Bounds MapBounds => _scrollBounds;

    public delegate void OnMapHoverDelegate(Vector2 pos);
}
