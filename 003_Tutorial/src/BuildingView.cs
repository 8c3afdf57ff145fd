/*
 * Base view of a building on the map. Init stores the logic, the game context, the entity and the
 * building's data. It finds the proto entity carrying the entity's building id and centers the
 * sprite horizontally, from the sprite's width or, without a sprite, from the data's width in
 * cells. It then calls AnimateBuild unless TryToStartAnimation, which subclasses override, reports
 * that it started an animation. AnimateDestroy passes the completion callback to a destruction
 * effect when one is set, detaching it so it stays in place, and otherwise runs the callback at
 * once.
 */
using System;
using System.Linq;
using UnityEngine;

public class BuildingView : MonoBehaviour
{
    public static int MAX_LAYERS_PER_OBJECT = 30;
    
    public SpriteRenderer sprite;

    private SpriteRenderer[] allSprites;
    private Coroutine _setSpriteCoroutine;

    protected GameEntity _entity;
    protected GameEntity _proto;

    private bool _isDestroyed;
    protected GameContext _game;
    protected IMapLogicInfo _logic;

    private AnimationCallback _destroyFx;

    protected BuildingData _data;

    /// <summary>The visual level of the building's kind, as its proto entity tells.</summary>
    protected int VisualUpgradeLevel => _proto != null && _proto.hasBuildingProto ? _proto.buildingProto.visualUpgradeLevel : 0;
    
    private void Awake()
    {
    }

    public virtual void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts,
        BuildingData data, GameEntity entity)
    {
        this._logic = logic;
        this._game = contexts.game;
        this._entity = entity;
        // FirstOrDefault gives null when no proto matches, and VisualUpgradeLevel is then 0.
        this._proto = _game.GetEntitiesWithBuildingProto(entity.building.id).FirstOrDefault();
        this._data = data;

        _isDestroyed = false;

        if (this._data != null && sprite != null)
        {
            // The building's art is the sprite its prefab (for its visual level) carries.
            Sprite spriteFront = sprite.sprite;
            if (spriteFront != null)
            {
                sprite.sprite = spriteFront;
                // A sprite 3 units wide gives (3 − 1) / −2 + 0.5 = −0.5.
                sprite.transform.localPosition = new Vector3((sprite.bounds.size.x - 1f) / -2f + 0.5f,
                    0,
                    0);
            }
            else
            {
                // A building 2 cells wide gives −(2 − 1) / 2 + 0.5 = 0.
                sprite.transform.localPosition = new Vector3(-(_data.size.x - 1f) / 2f + 0.5f,
                    0,
                    0);
            }

            if (!TryToStartAnimation())
            {
                AnimateBuild();
            }
        }
    }

    private void AnimateBuild()
    {
    }

    public virtual void ModelChanged()
    {
    }

    public virtual void UpdateRefiller(bool hasRefiller)
    {
    }
    
    public void Upgraded(int level)
    {
        AnimateBuild();
    }

    protected virtual bool TryToStartAnimation() => false;

    public virtual void AnimateDestroy(Action callback)
    {
        if (this._destroyFx != null)
        {
            // Detaching it with its world position kept leaves the effect in place when the
            // building's object is destroyed.
            this._destroyFx.transform.SetParent(null, true);
            AnimationCallback fx = this._destroyFx;
            // The field is cleared first, so a second call skips the effect and runs its callback
            // at once.
            this._destroyFx = null;
            fx.OnAnimEnded = delegate ()
            {
                if (callback != null)
                {
                    callback();
                }
            };
            // The effect receives null, the building's world position and its size in cells, which
            // is 1 by 1 without data.
            fx.Init(new object[]
            {
                null,
                transform.position,
                _data != null ? _data.size : new Point(1, 1)
            });
            return;
        }
        if (callback != null)
        {
            callback();
        }
    }

    public virtual void DeinitFirstPass()
    {
    }

    public virtual void DeinitSecondPass()
    {
    }

    protected virtual void xpostResume()
    {
    }

    public void postResume()
    {
        xpostResume();
    }
}
