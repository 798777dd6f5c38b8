/// <summary>
/// The 11 bodies of a ragdoll in the order ModelDead.ragdollRigidbody holds them. lowEffectSet
/// drops the pelvis, neck and thighs (from the array too) and joins the body after each (control,
/// head, calves) to the one above it.
/// </summary>
[System.Serializable]
public enum RagdollMyIndex
{
	PELVIS,
	CTRL,
	L_THIGH,
	L_CALF,
	R_THIGH,
	R_CALF,
	NECK,
	HEAD,
	L_UPPERARM,
	R_UPPERARM,
	SPINE,
}
