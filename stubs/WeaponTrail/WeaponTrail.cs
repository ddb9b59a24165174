// Stand-in for the weapon-trail plug-in: a WeaponTrail component and the AnimationController that keeps its trails.
using System.Collections.Generic;
using UnityEngine;

public class WeaponTrail : MonoBehaviour { }

public class AnimationController : MonoBehaviour
{
    public List<WeaponTrail> trails = new List<WeaponTrail>();

    public void AddTrail(WeaponTrail trail) { trails.Add(trail); }
}
