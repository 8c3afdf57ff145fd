/*
 * Answers skin choices: each requested skin becomes the economic context's current skin when the
 * inventory lists it as bought, or when it is Skin1, which needs no purchase.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerSetSkinSystem : PlayerInputSystem
{
    public PlayerSetSkinSystem(Contexts contexts, Services services) : base(contexts)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputSetSkin.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputSetSkin;
    }

    /// <summary>A bought skin (the first one is everyone's) becomes the current one; a skin not bought is not set.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var skin = e.inputSetSkin.type;
            // Skin1 passes even when boughtSkins is empty, so a fresh inventory can always go back
            // to it.
            if (skin != SkinType.Skin1 && !economic.playerInventory.boughtSkins.Contains(skin))
            {
                Debug.Log($"Skin {skin} is not bought");
                continue;
            }
            economic.ReplaceCurrentSkin(skin);
            Debug.Log($"Skin {skin} set");
        }
    }
}
