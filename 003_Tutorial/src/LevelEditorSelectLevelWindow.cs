/*
 * Animates the select-level window. Show looks up its state once and scales the window to 1; Hide
 * scales it from 1 to 0 in half a second and then deactivates it.
 */
using DG.Tweening;
using UnityEngine;

public class LevelEditorSelectLevelWindow : MonoBehaviour
{
    private LevelEditorSelectLevelState _state;

    public void Show()
    {
        _state ??= FSM.instance.GetState<LevelEditorSelectLevelState>();
        Sequence sequence = DOTween.Sequence();
        sequence.Join(transform.DOScale(1, 0.5f));
    }
    
    public void Hide()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(DOTween.To(()=>1, p=>transform.localScale = Vector3.one*p, 0, 0.5f));
        sequence.AppendCallback(() => { gameObject.SetActive(false); });
    }
}
