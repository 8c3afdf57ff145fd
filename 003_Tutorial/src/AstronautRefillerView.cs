/*
 * Animates a refiller astronaut's flight to a building, its refill there, and its landing. Every
 * loop also ends once Time.time passes _destroyTime by 0.1 seconds, so destruction cuts any phase
 * short. During the start flight, object2D is first placed each frame on the line between from and
 * to by a sine-eased factor, and _linearMoving then carries it to to. During the landing,
 * _linearMoving carries it to a point above the target, and _linearMoving_alt then takes over. The
 * animator's speed is set to 0 for the start flight and the landing.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class AstronautRefillerView : FlyingObjectView
{
    public Vector3 buildingOffset;
    
    private static readonly int _refillHash = Animator.StringToHash("Refill");
    
    protected override IEnumerator PlayStartAnim(Vector3 from)
    {
        const float timeToFly = 3.5f;
        
        float objLen = (to - from).magnitude;
        float objFlown = (object2D.position - from).magnitude;
        float objPerc = objFlown / objLen;
        
        // Only the share of the path still ahead is flown: an object already 40% of the way along
        // gives 3.5 × 0.6 = 2.1 seconds.
        float totalTime = timeToFly * (1 - objPerc);

        _was_loop = _loop;
        _loop = false;

        LinearEaseTypes type = LinearEaseTypes.EaseInSine;
        LinearEaseTypes type2 = LinearEaseTypes.EaseInOutSine;

        // The fixed-speed setting is saved so the follow-on move and the landing reuse it.
        _last_useFixedSpeed = _useFixedSpeed;
        PointUpTo(to - object2D.position);

        // The animator stays frozen for the whole start flight and is set back to 1 at its end.
        object2D.GetComponent<Animator>().speed = 0;

        float t2 = 1;
        Vector3 objPos = object2D.position;

        while (t2 > 0 && this._destroyTime + 0.1f > Time.time)
        {
            objPos = object2D.position;
            // t2 falls by deltaTime / totalTime each frame and is clamped at 0, so the loop runs
            // for about totalTime seconds.
            t2 -= Time.deltaTime / totalTime;
            if (t2 < 0)
            {
                t2 = 0;
            }

            // left keeps the linear t2, so the eased value only sets the position and the
            // countdown itself stays linear.
            float left = t2;
            t2 = type == LinearEaseTypes.Linear ? t2 : DOVirtual.EasedValue(0, 1, t2, Ease.InSine);

            object2D.position = Vector3.Lerp(from, to, t2);
            t2 = left;
            yield return null;
        }
        // The hand-off happens only when destruction is not due; it resumes from the position held
        // before the last eased step.
        if (_destroyTime + 0.1f > Time.time)
        {
            object2D.position = objPos;
            _linearMoving.Init(object2D.position, to, timeToFly / 2, type2, _callback,
                null, null, _last_useFixedSpeed);

            while (object2D.position != this.to && this._destroyTime + 0.1f > Time.time)
            {
                yield return null;
            }
        }
        object2D.GetComponent<Animator>().speed = 1;
    }

    protected override IEnumerator PlayTargetAnim()
    {
        GetComponent<Animator>()?.reachTarget();
        GetComponent<Animator>()?.SetTrigger(_refillHash);
        
        yield return new WaitForSeconds(0.001f);

#pragma warning disable
        while (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
#pragma warning restore
        {
            yield return 0;
        }

        yield return new WaitForSeconds(1f);
        
        GetComponent<Animator>()?.reachTarget();
    }
    
    protected override IEnumerator PlayLandingAnim(Vector3 from)
    {
        const float timeToFly = 2;

        // The landing point is the target plus buildingOffset, raised by a random 0 to 0.1, so
        // astronauts sharing a building do not overlap exactly.
        Vector3 objPos = to + buildingOffset + Vector3.up * Random.Range(0, 0.1f);
        LinearEaseTypes type = LinearEaseTypes.EaseOutSine;

        PointUpTo(to - object2D.position);

        object2D.GetComponent<Animator>().speed = 0;

        _linearMoving.Init(object2D.position, objPos, timeToFly, type, null, null, 
            null, _last_useFixedSpeed);
        while (object2D.position != objPos && this._destroyTime + 0.1f > Time.time)
        {
            yield return null;
        }

        // After landing, the second mover is started from zero to (0, 0, 24) over 10, and the
        // routine waits out the time left before destruction.
        _linearMoving_alt.Init(Vector3.zero, new Vector3(0, 0, 24), 10);
        while (this._destroyTime + 0.1f > Time.time)
        {
            yield return null;
        }
    }
}
