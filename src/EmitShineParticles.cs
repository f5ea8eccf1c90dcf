using UnityEngine;

/// <summary>
/// Emits the shine of a finished step.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitShineParticles : Singleton<EmitShineParticles>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().Emit();
	}
}
