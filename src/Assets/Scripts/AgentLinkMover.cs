/*
 * Takes over how a NavMeshAgent crosses off-mesh links. The Start coroutine turns off automatic
 * traversal and checks every frame whether the agent is on a link. When it is, Start runs one
 * movement coroutine, chosen by method, and waits for it to finish. It then calls
 * CompleteOffMeshLink so normal pathing resumes. The Parabola style also sends jump and landing
 * messages to EnemyRoot, with a wait before the arc that depends on EnemyType. The Curve style
 * takes its height profile from the curve field.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public enum OffMeshLinkMoveMethod {
	NormalSpeed,
	Parabola,
	Curve
}

[RequireComponent(typeof(NavMeshAgent))]
public class AgentLinkMover : MonoBehaviour {

	GameObject LookPoint;
    GameObject PlayerTarget;
	/// <summary>
	/// Receives the PlayAnimationJump and PlayAnimationLanding messages from Parabola.
	/// DontRequireReceiver means a missing handler is ignored, but the object itself must be
	/// assigned when EnemyType is 0 to 9.
	/// </summary>
	public GameObject EnemyRoot;
    /// <summary>
    /// In Parabola only, this picks the jump and landing message arguments and the pause before the
    /// arc. Values outside 0 to 9 send no messages and start the arc at once.
    /// </summary>
    public int EnemyType;
    public int PlayerType;

    public OffMeshLinkMoveMethod method = OffMeshLinkMoveMethod.Parabola;
	/// <summary>
	/// Used only by Curve. It is sampled at a normalized time from 0 to 1, and the result is a
	/// vertical offset in world units added to the straight line between the link ends.
	/// </summary>
	public AnimationCurve curve = new AnimationCurve();

	/// <summary>
	/// Start is a coroutine, so this loop runs for as long as the component is enabled and the
	/// object is alive.
	/// </summary>
	IEnumerator Start () {
		var agent = GetComponent<NavMeshAgent>();
		// Without this the agent would cross the link on its own and these coroutines would fight
		// it for the transform.
		agent.autoTraverseOffMeshLink = false;

		while (true)
		{
			if (agent.isOnOffMeshLink)
			{
				// Yielding on StartCoroutine suspends this loop until the chosen movement ends, so
				// the link is not completed halfway.
				if (method == OffMeshLinkMoveMethod.NormalSpeed)
					yield return StartCoroutine(NormalSpeed(agent));
				else if (method == OffMeshLinkMoveMethod.Parabola)
					yield return StartCoroutine(Parabola(agent, 2.4f, 1.0f));
				else if (method == OffMeshLinkMoveMethod.Curve)
					yield return StartCoroutine(Curve(agent, 0.8f));
				// Clears the on-link state; otherwise isOnOffMeshLink stays true and the next
				// frame would start the crossing again.
				agent.CompleteOffMeshLink();
			}
			// Waits one frame between checks, whether or not a link was crossed.
			yield return null;
		}
	}

	IEnumerator NormalSpeed(NavMeshAgent agent) {
		// Adding baseOffset keeps the transform at the same height above the navmesh that the
		// agent normally uses.
		var endPos = agent.currentOffMeshLinkData.endPos + Vector3.up * agent.baseOffset;
		// Exact equality is reached because MoveTowards returns the target itself once it is
		// within one step. A speed of zero would never arrive.
		while (agent.transform.position != endPos) {
			// Each frame moves at most agent.speed times deltaTime; for example, speed 3.5 at 0.02
			// s per frame gives 0.07 units.
			agent.transform.position = Vector3.MoveTowards(agent.transform.position, endPos, agent.speed * Time.deltaTime);
			yield return null;
		}
	}

	/// <summary>
	/// Start calls this with height 2.4 and duration 1.0, so the jump takes about one second after
	/// the wind-up pause.
	/// </summary>
	IEnumerator Parabola(NavMeshAgent agent, float height, float duration) {

	    var data = agent.currentOffMeshLinkData;
        // The arc begins from where the agent actually stands, not from the link's recorded start
        // point.
        var startPos = agent.transform.position;
		var endPos = data.endPos + Vector3.up * agent.baseOffset;

		// Only one of these blocks matches. Most types wait 0.25 or 0.35 s so the jump animation
		// leads the movement. Type 4 passes 1.9 to the message but waits only 0.5 s.
		if (EnemyType == 0) {
			EnemyRoot.SendMessage ("PlayAnimationJump", 0.25f, SendMessageOptions.DontRequireReceiver);
        	yield return new WaitForSeconds(0.25f);
		}

		if (EnemyType == 1) {
			EnemyRoot.SendMessage ("PlayAnimationJump", 0.25f, SendMessageOptions.DontRequireReceiver);
        	yield return new WaitForSeconds(0.25f);
		}

		if (EnemyType == 2) {
			EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
        	yield return new WaitForSeconds(0.35f);
		}

        if (EnemyType == 3) {
            EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.35f);
        }

	    if (EnemyType == 4) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 1.9f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.5f);
	    }

	    if (EnemyType == 5) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.35f);
	    }

	    if (EnemyType == 6) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.35f);
	    }

	    if (EnemyType == 7) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.35f);
	    }

	    if (EnemyType == 8) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.35f);
	    }

	    if (EnemyType == 9) {
	        EnemyRoot.SendMessage ("PlayAnimationJump", 0.35f, SendMessageOptions.DontRequireReceiver);
	        yield return new WaitForSeconds(0.35f);
	    }

        // The height is 4h(t − t²) times 1.99. It is 0 at both ends and peaks at t = 0.5; with h =
        // 2.4 the peak is 2.4 × 1.99 ≈ 4.78 units, and at t = 0.25 it is about 3.58.
        var normalizedTime = 0.0f;
		while (normalizedTime < 1.0f) {
		    float yOffset = height * 4.0f * (normalizedTime - normalizedTime * normalizedTime);
			agent.transform.position = Vector3.Lerp(startPos, endPos, normalizedTime) + yOffset * Vector3.up * 1.99f;
			// Progress depends on frame time divided by duration, and the loop ends on the first
			// frame that reaches 1. The last frame placed is therefore just short of endPos.
			normalizedTime += Time.deltaTime / duration;
			yield return null;
		}

	    // Landing is signalled after the arc and before Start calls CompleteOffMeshLink; each type
	    // sends its own value.
	    if (EnemyType == 0) {
	        EnemyRoot.SendMessage ("PlayAnimationLanding", 0.25f, SendMessageOptions.DontRequireReceiver);
	    }

	    if (EnemyType == 1) {
	        EnemyRoot.SendMessage ("PlayAnimationLanding", 0.25f, SendMessageOptions.DontRequireReceiver);
	    }

	    if (EnemyType == 2) {
	        EnemyRoot.SendMessage ("PlayAnimationLanding", 0.45f, SendMessageOptions.DontRequireReceiver);
	    }

        if (EnemyType == 3) {
            EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
        }

        if (EnemyType == 4) {
            EnemyRoot.SendMessage ("PlayAnimationLanding", 0.4f, SendMessageOptions.DontRequireReceiver);
        }

        if (EnemyType == 5) {
            EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
        }

        if (EnemyType == 6) {
            EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
        }

        if (EnemyType == 7) {
            EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
        }

	    if (EnemyType == 8) {
	        EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
	    }

	    if (EnemyType == 9) {
	        EnemyRoot.SendMessage ("PlayAnimationLanding", 0.35f, SendMessageOptions.DontRequireReceiver);
	    }
	}

	/// <summary>
	/// Start calls this with duration 0.8. There is a fixed 0.5 s pause before any movement,
	/// whatever EnemyType is.
	/// </summary>
	IEnumerator Curve(NavMeshAgent agent, float duration) {

	    var data = agent.currentOffMeshLinkData;
	    var startPos = agent.transform.position;
		var endPos = data.endPos + Vector3.up * agent.baseOffset;

		yield return new WaitForSeconds(0.5f);

		var normalizedTime = 0.0f;
		while (normalizedTime < 1.0f) {
			// A curve with no keys evaluates to 0, which makes the crossing a flat straight line.
			var yOffset = curve.Evaluate(normalizedTime);
			agent.transform.position = Vector3.Lerp(startPos, endPos, normalizedTime) + yOffset * Vector3.up;
			normalizedTime += Time.deltaTime / duration;
			yield return null;
		}
	}
}
