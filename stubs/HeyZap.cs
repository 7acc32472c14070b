// Stand-in for the HeyZap ad service's component, which PauseButton adds by name. No ad is fetched or
// shown: it only exists.
public class HeyZap : UnityEngine.MonoBehaviour {}
