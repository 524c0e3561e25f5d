// Stand-in for the outline-effect asset's Outline component (global namespace); it draws nothing.
public class Outline : UnityEngine.MonoBehaviour { }
