/*
 * Sell-energy button that shows an energy fill and a Full animator state, controls a tutorial
 * arrow, and plays a loot effect on a sale. PlaySellAnim starts coroLoot, which runs
 * coroSingleLoot to slide the top money icon and launches one pooled coin per energy building.
 * Each coin flies along two quadratic Bezier legs, first to a point near the top and then to the
 * money icon, and returns to the pool at the end. The first coin to land triggers SharedTopUI's
 * money glow.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SellButton : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private Image energySlider;
    [SerializeField] private Image coinPrefab;
    public GameObject clickSellArrow;
    public SharedTopUI topUI;
    public GameObject[] otherTutorialArrows;

    /// <summary>
    /// Mirrors the last full value given to SetAmount, so only changes reach the animator.
    /// </summary>
    private bool _isFull;
    private bool _hasMoneyProduction;
    readonly int _fullHash = Animator.StringToHash("Full");

    PoolFunc<Image> coinsPool;
    Vector3 initialCoinPosition;
    Vector3 initialMoneyIconPosition;

    private void Awake()
    {
        // Captured once, so every icon slide returns to the same resting place.
        initialMoneyIconPosition = topUI.moneyIcon.transform.localPosition;
        coinsPool = new PoolFunc<Image>(() =>
        {
            // Coins are created as children of the money icon.
            var especificCoinPrefab = Instantiate(coinPrefab, topUI.moneyIcon);

            especificCoinPrefab.transform.localScale = new Vector3(0.55731f, 0.55731f, 0.55731f);

            return especificCoinPrefab;
        });
    }

    private static Image PrepareCoin(Image c)
    {
        // The coin prefab needs its own Canvas; the override lifts it to sorting order 1 until the
        // second leg turns the override off.
        c.GetComponent<Canvas>().overrideSorting = true;
        c.GetComponent<Canvas>().sortingOrder = 1;
        c.gameObject.SetActive(false);

        return c;
    }

    public void SetHasMoneyProduction(bool has)
    {
        _hasMoneyProduction = has;

        if (!has) clickSellArrow.SetActive(false);
    }

    public void SetAmount(float amount, bool full, bool anim)
    {
        // When the full state is unchanged, only the fill changes and the animator is left alone.
        if (full == _isFull)
        {
            energySlider.fillAmount = amount;
            return;
        }

        if (anim)
        {
            // Resetting first clears a trigger still pending from an earlier call before a new one
            // is set.
            animator.ResetTrigger(_fullHash);
            animator.SetBool(_fullHash, full);
            animator.SetTrigger(_fullHash);
        }
        else
        {
            animator.SetBool(_fullHash, full);
            energySlider.fillAmount = amount;
        }

        _isFull = full;
    }

    public void PlaySellAnim()
    {
        animator.ResetTrigger(_fullHash);
        animator.SetTrigger(_fullHash);
        StartCoroutine(coroLoot());
    }

    private void Update()
    {
        // The later checks override this one: any active other tutorial arrow, or no money
        // production, hides the sell arrow this frame.
        clickSellArrow.SetActive(animator.GetBool("showTutorial"));

        foreach (var t in otherTutorialArrows)
        {
            if (t.activeInHierarchy)
            {
                clickSellArrow.SetActive(false);
                break;
            }
        }

        if (_hasMoneyProduction == false)
        {
            clickSellArrow.SetActive(false);
        }
    }

    private IEnumerator coroSingleLoot()
    {
        var player = topUI.moneyIcon.transform.Find("PlayerImage");
        player.gameObject.SetActive(true);

        var homePos = initialMoneyIconPosition;
        var lootPos = Vector3.zero;
        // t starts at one frame's delta, so the first frame already moves, and the loop then snaps
        // to the exact end; at 60 fps each slide takes about nine frames.
        for (var t = Time.deltaTime; t <= 0.15f; t += Time.deltaTime)
        {
            topUI.moneyIcon.transform.localPosition = Vector3.Lerp(homePos, lootPos, t / 0.15f);
            yield return null;
        }

        topUI.moneyIcon.transform.localPosition = lootPos;
        yield return new WaitForSeconds(1.2f);
        player.gameObject.SetActive(false);

        for (var t = Time.deltaTime; t <= 0.15f; t += Time.deltaTime)
        {
            topUI.moneyIcon.transform.localPosition = Vector3.Lerp(lootPos, homePos, t / 0.15f);
            yield return null;
        }

        topUI.moneyIcon.transform.localPosition = homePos;
    }

    private IEnumerator coroLoot()
    {
        StartCoroutine(coroSingleLoot());

        var glowPlayed = false;

        // The start point takes the slider's x and the button's other coordinates, then goes to
        // screen space and back at depth 0.
        var worldPos = transform.position;
        worldPos.x = energySlider.transform.position.x;

        var screenPoint = Camera.main.WorldToScreenPoint(worldPos);
        var currentPos = Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));

        var list = FSM.instance.contexts.game.GetEntitiesWithBuilding(BuildingType.Energy);
        int count;
        // With no energy buildings there are zero coins, and only the icon slide plays.
        if (list == null)
        {
            count = 0;
        }
        else
        {
            count = list.Count;
        }

        initialCoinPosition = topUI.moneyIcon.transform.position;

        IEnumerator CoinCoro(float delay)
        {
            var coin = PrepareCoin(coinsPool.Get());

            // The sound plays before the delay, so with three buildings all three sounds start
            // together while the coins leave at 0, 0.15 and 0.3 s.
            SoundManager.Instance.PlaySound(SoundManager.Instance.coinsLoot);

            if (delay != 0)
                yield return new WaitForSeconds(delay);

            coin.gameObject.SetActive(true);
            coin.transform.position = currentPos;

            Vector3 endPoint;
            {
                var to = topUI.moneyIcon.transform.position;
                // The first leg ends 35 units right of the start, at world y 90.
                to.x = currentPos.x + 35;
                to.y = 90;
                to.z = coin.transform.position.z;

                var from = coin.transform.position;

                var path = to - from;
                // The control point lies past the target and is shifted sideways by up to ten
                // sixths of path.x at random, so each coin arcs differently.
                var controlPoint =
                    to + new Vector3(path.x / 6 * UnityEngine.Random.Range(-10f, 10f), path.y / 6, path.z);
                
                var t = 0f;
                while (t < 0.5f)
                {
                    coin.transform.position = CurveTest.quadBezier(from, controlPoint, to, t / 0.5f);

                    yield return new WaitForEndOfFrame();
                    t += Time.deltaTime;
                }

                coin.transform.position = to;

                endPoint = to;
            }

            {
                var from = coin.transform.position;
                var to = initialCoinPosition;
                to.z = coin.transform.position.z;
                
                var path = to - from;
                var controlPoint =
                    to + new Vector3(path.x / 6 * UnityEngine.Random.Range(-10f, 10f), path.y / 6, path.z);

                var t = 0f;
                while (t < 0.5f)
                {
                    coin.transform.position = CurveTest.quadBezier(from, controlPoint, to, t / 0.5f);

                    // From 0.3 s of the 0.5 s leg, the coin drops its sorting override and falls
                    // back to its parent's order.
                    if (t >= 0.3f)
                    {
                        endPoint = to;
                        coin.GetComponent<Canvas>().overrideSorting = false;
                    }

                    yield return new WaitForEndOfFrame();
                    t += Time.deltaTime;
                }

                coin.transform.position = to;

                // All coin coroutines share glowPlayed through the closure, so only the first coin
                // to finish plays the glow.
                if (glowPlayed == false)
                {
                    topUI.PlayMoneyGlow(endPoint).transform.SetAsFirstSibling();
                    glowPlayed = true;
                }
            }

            coin.gameObject.SetActive(false);
            coinsPool.Put(coin);
        }

        var coroutines = new Coroutine[count];

        for (var i = 0; i < count; i++)
        {
            coroutines[i] = StartCoroutine(CoinCoro(0.15f * i));
        }

        // Waiting on each handle makes coroLoot end only after every coin is back in the pool.
        foreach (var coro in coroutines)
        {
            yield return coro;
        }
    }
}
