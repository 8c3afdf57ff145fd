/*
 * Flies one engineer astronaut between its building and a repair target. SendToRepair and
 * ReturnToBase each stop the coroutine held in _animationRoutine before starting a new flight, so
 * only one flight runs at a time. Each flight hands its path to _linearMoving and waits out its
 * 2.5 seconds. The forward flight hides the astronaut on arrival. The backward flight hides it,
 * puts it back at its start point and raises OnLanded, which its building handles to take it back.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class AstronautEngineerView : FOView
{
    protected static readonly int _repairHash = Animator.StringToHash("Repair");
    private Coroutine _animationRoutine;
    
    public GameEntity TargetEntity { get; set; }
    
    protected override void xInit()
    {
        _linearMoving.enabled = true;
        
        keepWhenResume = true;
        
        if (_animationRoutine != null)
        {
            StopCoroutine(_animationRoutine);
        }

        // Disabling and then enabling the animator restarts it, and the idle routine waits a
        // random 0 to 1 second, so astronauts started together get different delays.
        var hasAnimator = TryGetComponent<Animator>(out var animator);
        if(hasAnimator)
            animator.enabled = false;
        
        if (hasAnimator)
        {
            animator.enabled = true;
        
            _animationRoutine = StartCoroutine(IdleRoutine());
        }
            
    }

    private IEnumerator IdleRoutine()
    {
        yield return new WaitForSeconds(Random.Range(0f, 1f));
        
        GetComponent<Animator>()?.reachTarget();
    }

    public void SendToRepair(Vector3 from, Vector3 to, GameEntity entity)
    {
        // The target is stored before the flight, and the building matches returning astronauts by
        // it.
        TargetEntity = entity;
        
        if (_animationRoutine != null)
        {
            StopCoroutine(_animationRoutine);
        }
        
        // A coroutine runs only on an active object: the astronaut shows itself as it leaves.
        gameObject.SetActive(true);
        _animationRoutine = StartCoroutine(FlyForwardRoutine(from, to));

        return;
    }

    private IEnumerator FlyForwardRoutine(Vector3 from, Vector3 to)
    {
        gameObject.SetActive(true);
        
        transform.localPosition = from;

        const float flyTime = 2.5f;
        var wt = new WaitForSeconds(flyTime);

        _linearMoving.Init(from, to, flyTime, LinearEaseTypes.Linear);
        
        yield return wt;
        
        gameObject.SetActive(false);
        
        yield break;
    }

    protected override IEnumerator PlayTargetAnim()
    {
        GetComponent<Animator>()?.reachTarget();
        GetComponent<Animator>()?.SetTrigger(_repairHash);
        
        // The trigger takes effect on a later animator update, so the loop below reads the Repair
        // state only after this short wait.
        yield return new WaitForSeconds(0.001f);

#pragma warning disable
        // normalizedTime reaches 1 after one full play of the current state; the routine then
        // holds for one second before calling reachTarget.
        while (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
#pragma warning restore
        {
            yield return 0;
        }

        yield return new WaitForSeconds(1f);
        
        GetComponent<Animator>()?.reachTarget();
    }

    public void ReturnToBase(Vector3 from)
    {
        TargetEntity = null;
        
        if (_animationRoutine != null)
        {
            StopCoroutine(_animationRoutine);
        }
        
        gameObject.SetActive(true);
        _animationRoutine = StartCoroutine(FlyBackwardRoutine(from));
    }
    
    private IEnumerator FlyBackwardRoutine(Vector3 from)
    {
        gameObject.SetActive(true);
        
        transform.localPosition = from;
        // A negative x scale mirrors the astronaut while it waits 1 to 1.5 seconds before it
        // leaves.
        transform.localScale = new Vector3(-1f, 1f, 1f);

        yield return new WaitForSeconds(1 + Random.Range(0f, 0.5f));

        transform.localScale = new Vector3(1f, 1f, 1f);
        
        const float flyTime = 2.5f;
        var wt = new WaitForSeconds(flyTime);

        _linearMoving.Init(from, Vector3.zero, flyTime, LinearEaseTypes.Linear);
        
        yield return wt;
        
        // Once the flight time has passed, the astronaut is moved back to the point it left from
        // and hidden there before OnLanded is raised.
        transform.localPosition = from;
        
        gameObject.SetActive(false);

        OnLanded?.Invoke(this);
        
        yield break; 
    }
}
