// Stand-in for the XTween asset's tween components, which no registry serves: OyuncuUI only turns them on
// and off, so they are Behaviours with nothing more.
using UnityEngine;

public class XTweenColor : Behaviour { }

public class XTweenScale : Behaviour { }
