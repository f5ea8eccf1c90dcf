using UnityEngine;

/// <summary>
/// Emits the dirt of a dug hole.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitDiggingParticle : Singleton<EmitDiggingParticle>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
