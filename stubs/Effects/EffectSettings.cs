// Stand-in for the effects pack's EffectSettings: a homing effect flies to its target, then
// deactivates itself and raises EffectDeactivated.
using System;
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    const float Speed = 10f;
    public GameObject Target;
    public bool IsHomingMove;
    public event EventHandler EffectDeactivated;

    void Update()
    {
        if (!IsHomingMove || Target == null) return;
        Vector3 toTarget = Target.transform.position - transform.position;
        float step = Speed * Time.deltaTime;
        if (toTarget.magnitude > step)
        {
            transform.position = transform.position + toTarget * (step / toTarget.magnitude);
            return;
        }
        transform.position = Target.transform.position;
        gameObject.SetActive(false);
        if (EffectDeactivated != null) EffectDeactivated(this, EventArgs.Empty);
    }
}
