/*
 * Holds the prepared skills that selection indexes into, and registers itself for lookup.
 */
using UnityEngine;

public class SkillManager : MonoBehaviour
{
    public Skill_SO[] skillPrepared;

    void Awake()
    {
        ServiceLocator.Instance.Register<SkillManager>(this);
    }
}
