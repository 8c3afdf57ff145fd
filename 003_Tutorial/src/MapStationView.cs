/*
 * Builds and keeps one station's ground on the map. Init creates the ground from the template's
 * background prefab and then adds each layer of the skin. The layer with id "env" goes under the
 * env transform that was passed in, and every other layer goes under the ground's layers with a
 * fixed offset chosen by its id. UpdateView swaps only the env layer when the skin changes.
 * ContainsPosition and GetCellNearbyCenter work from the template's width and height, measured
 * from the station's point.
 */
using System;
using System.Linq;
using UnityEngine;

public class MapStationView : MonoBehaviour
{
  public int Id { get; set; }

  private GroundView _ground;
  [NonSerialized] private TemplateData _template;
  private Point _pos;
  private Transform _env;

  public void Init(
    int id,
    TemplateData template,
    Point pos,
    Transform content,
    SkinData skin,
    Transform env)
  {
    Id = id;
    _template = template;
    _pos = pos;
    _env = env;
    // Calling Init again destroys the previous ground first, so a station never keeps two.
    if (_ground != null)
      UnityEngine.Object.Destroy(_ground.gameObject);
    transform.position = pos.ToUnityPositionDesign();
    _ground = UnityEngine.Object.Instantiate(_template.GetBackgrounPrefab(), content).GetComponent<GroundView>();
    _ground.transform.position = transform.position;
    if (_ground.layers == null)
      _ground.layers = _ground.transform;
    foreach (LayerData layer in skin.GetLayers())
    {
      string layerId = layer.id;
      if (layerId == "env")
      {
        _ground.ReplaceEnvTransform(layer.asset.Instantiate(_env, Space.Self).transform);
        // The env layer and the plate both draw at the station's row y, so stations in different
        // rows layer by row.
        _ground.env.sortingOrder = _pos.y;
      }
      else
      {
        Transform transform = layer.asset.Instantiate(_ground.layers, Space.Self).transform;
        switch (layerId)
        {
          case "plate":
            transform.ReplacePosition(new Vector3(-0.00390625f, _ground.layers.position.y + 0.13f, 0.0f));
            transform.GetComponent<SpriteRenderer>().sortingOrder = _pos.y;
            // continue moves on to the next skin layer; each id gets its own fixed offset inside
            // the ground's layers.
            continue;
          case "ground":
            transform.ReplacePosition(new Vector3(_ground.layers.position.x + 0.0039f, 0.0f, 0.0f));
            continue;
          default:
            transform.ReplacePosition(new Vector3(0.0f, _ground.layers.position.y + 0.30f, 0.0f));
            continue;
        }
      }
    }
  }

  public void Deinit() => UnityEngine.Object.Destroy(_ground.gameObject);

  public void UpdateView(SkinData skin)
  {
    foreach (LayerData layer in skin.GetLayers())
    {
      if (layer.id == "env")
      {
        // The old env is destroyed before the new one is set, so a skin change leaves only one.
        if (_ground.env != null)
          UnityEngine.Object.Destroy(_ground.env.gameObject);
        _ground.ReplaceEnvTransform(layer.asset.Instantiate(_env, Space.Self).transform);
        _ground.env.sortingOrder = _pos.y;
      }
    }
  }

  public void showEnv(bool show) => _env.gameObject.SetActive(show);

  public Vector3 Size
  {
    get
    {
      Vector3 size = _ground.layers.GetChild(0).GetComponent<SpriteRenderer>().sprite.bounds.size;
      // The height comes from the first layer's sprite bounds, while the width is fixed at 7.
      size.x = 7f;
      return size;
    }
  }

  public bool ContainsPosition(Point pos)
  {
    // Station 0 claims any point inside the camera's full area.
    if (Id == 0)
      return StrategicCameraControl.full.Contains(new Vector2(pos.x, pos.y));
    // For example, with _pos (2,3) and a 4×2 template, x runs from 2 to 5 and y from 3 to 4.
    return _pos == pos || pos.x >= _pos.x && pos.y >= _pos.y && pos.x < _pos.x + _template.width && pos.y < _pos.y + _template.height;
  }

  /// <summary>
  /// Integer division is used here: with _pos (2,3) and a 4×2 template, the result is (4,4).
  /// </summary>
  public Point GetCellNearbyCenter() => _pos + new Point(_template.width / 2, _template.height / 2);
}
