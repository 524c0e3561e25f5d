// Stand-in for RootMotion Final IK: the IK components hold their solver settings; no bones are posed.
namespace RootMotion.FinalIK
{
    public abstract class SolverManager : UnityEngine.MonoBehaviour { }
    public abstract class IK : SolverManager { }

    public class IKSolver
    {
        public float IKPositionWeight = 1f;
    }

    public class IKSolverLookAt : IKSolver
    {
        public UnityEngine.Transform target;
    }

    public class LookAtIK : IK
    {
        public IKSolverLookAt solver = new IKSolverLookAt();
    }

    public class LimbIK : IK { }

    public abstract class Grounder : UnityEngine.MonoBehaviour { }
    public class GrounderIK : Grounder { }
    public class GrounderQuadruped : Grounder { }
}
