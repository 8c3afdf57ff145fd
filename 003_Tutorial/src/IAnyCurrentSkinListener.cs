/*
 * Receives the Economic entity and CurrentSkinComponent's SkinType value.
 */
using Entitas;

public interface IAnyCurrentSkinListener
{
    void OnAnyCurrentSkin(EconomicEntity entity, SkinType value);
}
