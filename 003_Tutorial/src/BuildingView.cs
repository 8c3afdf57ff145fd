using System;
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
    
    private void Awake()
    {
    }

    public virtual void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts,
        BuildingData data, GameEntity entity)
    {
        this._logic = logic;
        this._game = contexts.game;
        this._entity = entity;
        this._proto = _game.GetEntityWithId(entity.planet.planetId + entity.building.built.id);
        this._data = data;

        _isDestroyed = false;

        if (this._data != null)
        {
            Sprite spriteFront = mapView.mapSkin.getSpriteById(this._data.id);
            if (spriteFront != null)
            {
                this._entity.ReplaceSpriteRenderer(new Vec2(sprite.transform.localScale.x, Mathf.Abs(sprite.transform.localScale.y)), spriteFront.name);
                sprite.sprite = spriteFront;
                BoundsInt bounds = this._logic.ViewOrigin;
                sprite.transform.localScale = new Vector3(bounds.size.z, bounds.size.z, 1);
                _entity.gameObject.height = this.sprite.bounds.size.y;
                _entity.gameObject.width = this.sprite.bounds.size.x;
                sprite.transform.localPosition = new Vector3((sprite.bounds.size.x - 1f) / -2f + 0.5f,
                    0,
                    0);

                _entity.viewGameObject.value = gameObject;
                _entity.viewGameObject.spriteRenderer = sprite;
            }
            else
            {
                this._entity.ReplaceSpriteRenderer(new Vec2(sprite.transform.localScale.x, sprite.transform.localScale.y));
                sprite.sprite = CacheSystem.GetCachedOperationById(DataBase.RUINS_ID, mapView.mapSkin, false);
                BoundsInt bounds = this._logic.ViewOrigin;
                sprite.transform.localScale = new Vector3(bounds.size.z, bounds.size.z, bounds.size.z);
                sprite.transform.localPosition = new Vector3(-(bounds.size.z - 1f) / 2f + 0.5f,
                    0,
                    0);
            }

            if (!TryToStartAnimation())
            {
                AnimateBuild();
            }
            _game.ReplaceGlobalVersion(_game.globalVersion.value + 0.001);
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
            this._destroyFx.transform.SetParent(null, true);
            AnimationCallback callback2 = this._destroyFx;
            this._destroyFx = null;
            callback2.OnAnimEnded = delegate ()
            {
                if (callback != null)
                {
                    callback();
                }
            };
            callback2.Init(new object[]
            {
                null,
                new Vector3(((Vector2)_entity.position.origin).x, 0f, ((Vector2)_entity.position.origin).y),
                _entity.size.value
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
