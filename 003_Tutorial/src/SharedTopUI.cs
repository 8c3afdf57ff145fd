/*
 * Top bar that holds the money icon, a tutorial arrow for the sell button and a pool of glow
 * effects. PlayMoneyGlow takes a glow from the pool, and ReturnToPool hands it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharedTopUI : MonoBehaviour
{
    public RectTransform tutorialArrow;
    public GameObject sellButton;

    public RectTransform moneyIcon;
    PoolFunc<GameObject> glowPool;

    public GameObject glowPrefab;

    private void Awake()
    {
        glowPool = new PoolFunc<GameObject>(() =>
        {
            // Glows are parented to this object and stay hidden until PlayMoneyGlow shows them.
            var instance = Instantiate(glowPrefab, transform);
            instance.gameObject.SetActive(false);
            return instance;
        });
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetTutorialSellEnergy(bool show)
    {
        tutorialArrow.position = sellButton.transform.position;
        tutorialArrow.gameObject.SetActive(show);
    }

    public GameObject PlayMoneyGlow(Vector3 pos)
    {
        var glow = glowPool.Get();
        glow.transform.position = pos;
        // Making it the first sibling draws it behind this object's other children.
        glow.transform.SetAsFirstSibling();
        glow.SetActive(true);
        
        return glow;
    }

    public void ReturnToPool(GameObject go)
    {
        go.SetActive(false);
        glowPool.Put(go);
    }
}
